/// <summary>
/// Static entry points for interstitial and banner ads; both bodies are empty.
/// </summary>
public static class Advertisement2 {
    public static void showInterstial() {
    }

    public static void showBanner() {
    }
}
