using UnityEngine;

/// <summary>
/// Marks a car that the player can pick.
/// </summary>
public class SelectedPlayerOrder : MonoBehaviour {
}
