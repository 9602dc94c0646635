using UnityEngine;

/// <summary>
/// Turns a series into its name as the user reads it, e.g. DCComics into "DC Comics".
/// </summary>
public class EnumeratorHelp : MonoBehaviour
{
	public static EnumeratorHelp EH;

	void Awake()
	{
		EH = this;
	}

	public string GetSeriesStringName(Series series)
	{
		return GetSeriesStringName(series.ToString());
	}

	/// <summary>
	/// Takes the series' enum name; a name that is not a series comes back as it was given.
	/// </summary>
	public string GetSeriesStringName(string series)
	{
		switch (series)
		{
		case "BackToTheFuture": return "Back to the Future";
		case "Chima": return "Chima";
		case "DCComics": return "DC Comics";
		case "DoctorWho": return "Doctor Who";
		case "Ghostbusters": return "Ghostbusters";
		case "JurassicWorld": return "Jurassic World";
		case "LegoMovie": return "Lego Movie";
		case "LordOfTheRings": return "Lord of the Rings";
		case "MidwayArcade": return "Midway Arcade";
		case "Ninjago": return "Ninjago";
		case "Portal": return "Portal";
		case "ScoobyDoo": return "Scooby Doo";
		case "TheSimpsons": return "The Simpsons";
		case "WizardOfOz": return "Wizard of Oz";
		}
		return series;
	}
}
