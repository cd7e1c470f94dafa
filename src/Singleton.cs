using UnityEngine;

/// <summary>
/// The same singleton as SingletonGame, under the name most scripts use.
/// </summary>
public class Singleton<T> : SingletonGame<T> where T : MonoBehaviour
{
}
