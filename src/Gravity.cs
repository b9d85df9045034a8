/// <summary>
/// Four gravity directions, UP, DOWN, LEFT and RIGHT, numbered 0 to 3.
/// </summary>
public enum Gravity {UP,DOWN,LEFT,RIGHT}
