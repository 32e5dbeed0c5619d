/// <summary>
/// Possible outcomes a dialog reports: answers, rating, reminder, decline or close.
/// </summary>
public enum MNDialogResult {
	YES,
	NO,
	RATED,
	REMIND,
	DECLINED,
	CLOSED
}
