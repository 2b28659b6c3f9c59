/// <summary>
/// Four directions, counterclockwise from Up, with values 0 to 3.
/// </summary>
public enum soundWaveDirection { Up, Left, Down, Right }
