
/// <summary>
/// Holds one tutorial item, its heading and description alongside the id of the tool's picture, all
/// settable later.
/// </summary>
public class TutorialInfoObject {

	public TutorialInfoObject(string pHeading, string pDescription, int pToolId) {
		Heading = pHeading;
		Description = pDescription;
		ToolId = pToolId;
	}

	public string Heading { get; set; }

	public string Description { get; set; }

	/// <summary>
	/// The tool's sprite id.
	/// </summary>
	public int ToolId { get; set; }
}
