using UnityEngine;

public class GameSceneManager : Singleton<GameSceneManager>
{
    public GameObject mInGameSceneObject; // 인게임 오브젝트들의 부모
}
