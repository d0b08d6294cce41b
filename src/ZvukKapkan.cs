/// <summary>
/// Звук капкана.
/// </summary>
public class ZvukKapkan : ZvukScript<ZvukKapkan> {
}
