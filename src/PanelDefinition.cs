using UnityEngine;

/// <summary>A kind of board panel (plain, cream...).</summary>
public class PanelDefinition : MonoBehaviour
{
}
