using UnityEngine;

/// <summary>
/// Class tính giờ
/// </summary>
public class TimeController : Singleton<TimeController>
{
    public TextMesh mesh;
    public int timebonus;
    float sec;
    // Start is called before the first frame update
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        if ( GameManager.state != GameManager.State.Playing )
            return;
        
        sec +=Time.deltaTime;
        // Counts whole seconds only while Playing; the count keeps rising even when no text mesh
        // is set.
        if ( sec >= 1 )
        {
            sec = 0;
            TimeUp();
        }
    }

    void TimeUp(){
        timebonus +=1;
        if ( mesh == null )
            return;
        mesh.text = timebonus+"";
    }
}
