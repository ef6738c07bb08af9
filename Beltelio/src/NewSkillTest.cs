/// <summary>
/// Three new-skill test settings, numbered 0 to 2: off, before slide and after slide.
/// </summary>
public enum NewSkillTest
{
    Off = 0,
    BeforeSlide = 1,
    AfterSlide = 2,
}
