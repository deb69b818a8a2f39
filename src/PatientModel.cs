using System.Collections.Generic;

public class PatientModel {

	public int Id { get; set; }

	/// <summary>
	/// Which of the four characters, 0 to 3.
	/// </summary>
	public int ModelId { get; set; }

	public int Level { get; set; }

	public List<CategoryTask> Task { get; set; }
}
