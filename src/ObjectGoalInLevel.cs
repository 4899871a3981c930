/// <summary>
/// The coin goals of one day: level is the city and day the day index.
/// </summary>
public class ObjectGoalInLevel
{
	public int level;
	public int day;
	public int oneStar;
	public int twoStar;
	public int threeStar;
}
