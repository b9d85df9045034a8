/*
 * Declares the board and match enums: board shapes, directions, neighbour checks, sub-panel
 * orientations, square modes, new-piece methods, power types and game states, each numbered from 0
 * in declaration order.
 */
using UnityEngine;

public enum BoardType { Square, Hexagon }

public enum BoardDirection { Top,Bottom,Left,Right,BottomRight, BottomLeft, TopLeft, TopRight, Null}

public enum Check {UP, DOWN, LEFT, RIGHT, TopRight, TopLeft, BottomLeft, BottomRight}

public enum SubPanelType {Vertical, Horizontal, TRBL, TLBR}

public enum SquareMode{CrossType, Box9x9Type}

public enum NewPieceMethod {Appear, FallByGravity}

public enum PowerType{NONE, POWH, POWV, POWT, POW5, POW6}

public enum GameState{
    GamePending,
    GameActive,
    GameFinalizing,
    GameOver
}
