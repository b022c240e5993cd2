// Stand-in for the CharacterMotor script of Unity's Standard Assets (not served by any registry):
// only the two values that the power-ups change.
using UnityEngine;

public class CharacterMotor : MonoBehaviour
{
    public class Movement { public float maxForwardSpeed; }
    public class Jumping { public float extraHeight; }

    public Movement movement = new Movement();
    public Jumping jumping = new Jumping();
}
