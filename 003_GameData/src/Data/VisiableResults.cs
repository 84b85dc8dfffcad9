/*
 * Three visibility outcomes, numbered from seeing everything to seeing nothing.
 */
namespace Data {
	public enum VisiableResults {
		SEE_ALL=0,
		SEE_HIDE=1,
		SEE_NOTHING=2,
	}
}
