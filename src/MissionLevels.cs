/// <summary>
/// Holds optional per-level integers, and a lookup returns -1 when no array is set.
/// </summary>
public class MissionLevels
{
	public int[] levelValues = null;

	public int GetLevelValue(int index)
	{
		if (this.levelValues != null) 
		{
			return levelValues[index];
		}
		return -1;
	}
}
