/// <summary>
/// Internal three-level audio setting: none, low or high; the default value is none.
/// </summary>
internal enum e_AudioMode
{
    none,
    low,
    high
}
