using UnityEngine;

public class JoystickController : MonoBehaviour
{
    // 터치 입력 방향 (놓으면 0)
    public Vector2 currentDirection;
}
