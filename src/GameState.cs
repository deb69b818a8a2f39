using UnityEngine;

/// <summary>
/// Loaded from Resources by the main menu and kept across scene loads; later scenes find it
/// through Util.GetGameStateScript.
/// </summary>
public class GameState : MonoBehaviour {

	private const int TOTAL_PATIENTS = 4;

	private Preferences preferences = new Preferences();
	private PatientModel selectedPatient;

	void Awake() {
		DontDestroyOnLoad(gameObject);
	}

	public Preferences Preferences {
		get {
			return preferences;
		}
	}

	public PatientModel SelectedPatient {
		get {
			return selectedPatient;
		}
		set {
			selectedPatient = value;
		}
	}

	public bool TouchEnabled {
		get {
			return true;
		}
	}

	/// <summary>
	/// Picks one of the four patients at random and gives it the tasks of its saved level.
	/// </summary>
	public void generateLevelData() {
		PatientModel patient = new PatientModel();
		patient.ModelId = Util.GetRandomInt(0, TOTAL_PATIENTS);
		patient.Id = patient.ModelId;
		patient.Level = preferences.GetLevelInPref(patient.Id);
		patient.Task = new LevelManagerScript(patient.Level).generateTask();
		selectedPatient = patient;
	}
}
