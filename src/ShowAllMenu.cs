using UnityEngine;

/// <summary>
/// The series filter menu of the collection and wish list; its buttons pass a Series' number and
/// All shows every series.
/// </summary>
public class ShowAllMenu : MonoBehaviour
{
	public delegate void DOnFilterChanged(Series series);
	public DOnFilterChanged dOnFilterChanged;

	public void ChangeFilter(int series)
	{
		if (dOnFilterChanged != null)
		{
			dOnFilterChanged((Series)series);
		}
	}
}
