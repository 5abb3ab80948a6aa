/// <summary>
/// Static class with no members, so it holds no state or behaviour.
/// </summary>
internal static class ThreadAffinity
{
}
