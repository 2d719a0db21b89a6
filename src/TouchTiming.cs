/// <summary>
/// Two touch timings: up is 0 and down is 1.
/// </summary>
internal enum TouchTiming {
	up,
	down,
}
