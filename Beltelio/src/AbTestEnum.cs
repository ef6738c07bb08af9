/// <summary>
/// Enumerates two A/B test identifiers: UiName as 0 and NewSkill as 1.
/// </summary>
public enum AbTestEnum
{
    UiName = 0,
    NewSkill = 1,
}
