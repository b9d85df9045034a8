/// <summary>A plain coloured piece.</summary>
public class NormalPiece : PieceDefinition
{
}
