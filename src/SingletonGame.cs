/*
 * Instance finds a scene object of type T, or creates a named GameObject with T when none exists,
 * and caches it in a static field.
 */
using UnityEngine;

public class SingletonGame<T> : MonoBehaviour where T : MonoBehaviour
{
    private static T _instance;

    public static T Instance
    {
        get
        {
            if( _instance == null )
            {
                _instance = ( T ) FindObjectOfType( typeof( T ) );
                // With several T in the scene, the first one found is kept.
                if( FindObjectsOfType( typeof( T ) ).Length > 1 )
                {
                    return _instance;
                }

                if( _instance == null )
                {
                    GameObject singleton = new GameObject();
                    _instance = singleton.AddComponent<T>();
                    singleton.name = "(singleton) " + typeof( T ).ToString();
                }
            }

            return _instance;
        }
    }
}
