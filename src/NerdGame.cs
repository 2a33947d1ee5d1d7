/// <summary>
/// A game's ids on the App Store, Google Play and Amazon.
/// </summary>
public class NerdGame
{
    public string iosID;
    public string androidID;
    public string amazonID;
}
