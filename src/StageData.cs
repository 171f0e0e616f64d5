/// <summary>
/// The stage being played (sequence 0..7, block 0..7) and the settings: Slider1 the background
/// music, Slider2 the game music, Slider3 the third setting. TempSave loads and saves them.
/// </summary>
public static class StageData
{
	public static int SequenceLoader;
	public static int BlockLoader;
	public static int Graphics;
	public static float Slider1;
	public static float Slider2;
	public static float Slider3;
}
