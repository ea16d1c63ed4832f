/// <summary>
/// Serializable enum of four input phases, numbered 0 to 3 in declaration order.
/// </summary>
[System.Serializable]
public enum InputPhase
{
    Began,
    Moved,
    Stationary,
    Ended,
}
