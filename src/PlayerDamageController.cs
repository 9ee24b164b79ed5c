using UnityEngine;

// The player's hurt feedback; the rocket launcher keeps a reference it never sets.
public class PlayerDamageController : MonoBehaviour
{
}
