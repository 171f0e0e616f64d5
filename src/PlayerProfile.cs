/// <summary>
/// The player's furthest stage, lives (Life_Data), coins (Cards_Data) and the ten achievement flags.
/// Score loads and saves them.
/// </summary>
public static class PlayerProfile
{
	public static int Sequence_Data;
	public static int Block_Data;
	public static int Life_Data;
	public static int Cards_Data;
	public static int ach1, ach2, ach3, ach4, ach5, ach6, ach7, ach8, ach9, ach10;
}
