/// <summary>
/// Звук победы.
/// </summary>
public class ZvukVictoryScript : ZvukScript<ZvukVictoryScript> {
}
