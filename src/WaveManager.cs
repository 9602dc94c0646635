/*
 * Decides whether a product wave is available by comparing the current UTC time with a fixed
 * release date for each wave, and exposes this through the static WM. Awake also prints today's
 * date and whether it is past a fixed check date.
 */
using UnityEngine;
using System.Globalization;

public class WaveManager : MonoBehaviour 
{
	public static WaveManager WM;

	void Awake()
	{
		WM = this;
		print (System.DateTime.UtcNow.ToShortDateString());

		if(System.DateTime.UtcNow > System.Convert.ToDateTime("09/06/2015", CultureInfo.InvariantCulture))
		{
			print ("Today is later than september 6");
		}

	}

	public bool isProductAvailable(int wave)
	{
		bool bReturn = false;

		System.DateTime dateNow = System.DateTime.UtcNow;
		
		// Dates are parsed with the invariant culture, so the strings are read month first
		// whatever the device locale.
		System.DateTime date1 = System.Convert.ToDateTime("09/28/2015", CultureInfo.InvariantCulture);
		System.DateTime date2 = System.Convert.ToDateTime("11/03/2015", CultureInfo.InvariantCulture);
		System.DateTime date3 = System.Convert.ToDateTime("01/19/2016", CultureInfo.InvariantCulture);
		System.DateTime date4 = System.Convert.ToDateTime("03/15/2016", CultureInfo.InvariantCulture);
		System.DateTime date5 = System.Convert.ToDateTime("05/10/2016", CultureInfo.InvariantCulture);

		switch(wave)
		{
		// Any wave number outside 1 to 5 falls through and returns false.
		case 1:
			if(dateNow >= date1)
				return true;
			break;
		case 2:
			if(dateNow >= date2)
				return true;
			break;
		case 3:
			if(dateNow >= date3)
				return true;
			break;
		case 4:
			if(dateNow >= date4)
				return true;
			break;
		case 5:
			if(dateNow >= date5)
				return true;
			break;

		}

		return bReturn;
	}
}
