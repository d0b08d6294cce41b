/// <summary>
/// Звук зажженного факела.
/// </summary>
public class ZvukFakelScript : ZvukScript<ZvukFakelScript> {
}
