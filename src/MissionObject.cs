/// <summary>
/// One mission's saved state.
/// </summary>
public class MissionObject
{
	public bool isComplete;
	public bool isCollect;
}
