/// <summary>
/// Звук конца игры.
/// </summary>
public class ZvukGameOverScript : ZvukScript<ZvukGameOverScript> {
}
