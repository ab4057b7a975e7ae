/// <summary>
/// Holds three integer choices for a car's look: color, decal, preset.
/// </summary>
public class VO_CarStyle
{
    public int color;

    public int decal;

	public int preset;
}
