/// <summary>
/// Game options. The screen that sets them is not in this code, so the coin sound plays at full
/// volume.
/// </summary>
public static class options
{
    public static float coinVolume = 1f;
}
