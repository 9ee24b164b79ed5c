/// <summary>
/// Internal fade state: none, fading in or fading out; zero means none.
/// </summary>
internal enum e_FadeMode
{
    none,
    fadein,
    fadeout
}
