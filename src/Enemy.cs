/*
 * Plain data for one enemy: id, BigInteger hit points and drop, boss timers.
 */
using UnityEngine;
using System.Numerics;

public class Enemy
{
	public int id;
	public BigInteger hp;
	public BigInteger hpMax;
	public BigInteger dropManey;
	public float bossTime;
	public float nowBossTime;
	public BigInteger hpInitials;
}
