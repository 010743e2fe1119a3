/// <summary>
/// Mutable pair of integers i and j, set by the constructor.
/// </summary>
class INDEX {
	public int i;
	public int j;

	public INDEX(int _i, int _j) {
		this.i = _i;
		this.j = _j;
	}
}
