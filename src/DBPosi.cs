/// <summary>
/// Two database locations, named after the streamingAssets and persistentData paths.
/// </summary>
internal enum DBPosi {
	streamingAssets,
	persistentData,
}
