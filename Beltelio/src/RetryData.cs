/// <summary>
/// Held by Data as data.rd for the retry of a level; it has no state of its own.
/// </summary>
public class RetryData
{
}
