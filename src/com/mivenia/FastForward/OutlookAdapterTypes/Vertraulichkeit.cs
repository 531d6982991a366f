/*
 * Explicit values 0 to 4; Alle is 0, so it is the enum's default value.
 */
namespace com.mivenia.FastForward.OutlookAdapterTypes {
	public enum Vertraulichkeit {
		Alle = 0, 
		Privat = 1,
		Persoenlich = 2,
		Vertraulich = 3,
		Normal = 4
	}
}
