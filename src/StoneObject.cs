using UnityEngine;

/// <summary>
/// Data của một viên blog đá
/// </summary>
[System.Serializable]
public class StoneObject
{
    // vị trí x
    public float x{
        get;
        set;
    }
    
    // Vị trí y
    public float y{
        get;
        set;
    }
    
    // delay của một viên đá
    public float delayTime{
        get;
        set;
    }
    
    // kiểu đá
    public int type{
        get;
        set;
    }
    
    // máu
    public float hp{
        get;
        set;
    }
    
    // có drop không
    public bool isDrop{
        get;
        set;
    }
    
    // % rớt đồ
    public int percentDrop{
        get;
        set;
    }
    
    // điểm
    public int point{
        get;
        set;
    }
    
    // Vận tốc của khối đá rơi sẽ co giản theo Time.deltaTime
    public float speed{
        // Units per second, multiplied by frame time.
        get;
        set;
    }
    
    
    private void ToJson()
    {
    }

}
