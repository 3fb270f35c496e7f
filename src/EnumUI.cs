public class EnumUI {

	/// <summary>
	/// Values of DataEntry.targetType2, the second target of a level.
	/// </summary>
	public enum TIMETARGET2 {
		WASTE=2
	}
}
