/*
 * Holds an inspector-assigned SQliteToClass reference on a Unity component.
 */
using UnityEngine;
using Cross;

public class MainManager : MonoBehaviour
{
	[SerializeField]
	private SQliteToClass sqliteScript;
}
