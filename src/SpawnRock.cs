/*
 * Spawns one wave of rocks described by a JSON resource under DataRockWave: Start parses every
 * entry into a StoneObject and starts one coroutine per rock, which waits for that rock's delay,
 * spawns a Stone from the pool along the spawner's rotated x axis and configures it. After the
 * last rock appears, Update counts seven seconds of Playing time and then destroys the spawner.
 */
using System.Collections;
using UnityEngine;
using LitJson;

/// <summary>
/// Spawm đá theo đợt và delay theo time
/// </summary>
public class SpawnRock : MonoBehaviour
{
    // số lượng đá trong đợt
    int count;

    // đếm giờ
    float sec;

    // có đá cuối cùng trong đợt không
    bool startCheckEnd;

    // Tên data file
    public string nameData;

    // Vị trí spawm
    public Vector3 posSpawn;


    // Start is called before the first frame update
    void Start()
    {
        JsonData _jsonData = loadData(nameData);
        
        // count starts at the number of entries, and each coroutine decrements it once after
        // spawning, so it reaches 0 when the last rock appears, whatever order the delays finish
        // in.
        count = _jsonData.Count;
        for ( int i = 0; i < _jsonData.Count; i++)
        {
            StoneObject _stoneObject = new StoneObject();

            _stoneObject.x = float.Parse( _jsonData[i]["x"].ToString() );
            _stoneObject.isDrop = bool.Parse(_jsonData[i]["isDrop"].ToString() );
            _stoneObject.point = int.Parse( _jsonData[i]["point"].ToString() );
            _stoneObject.type = int.Parse( _jsonData[i]["type"].ToString() );
            // Drop chance grows by 3 per type, e.g. percentDrop 10 with type 2 gives 16.
            _stoneObject.percentDrop = int.Parse( _jsonData[i]["percentDrop"].ToString() ) + 3 * _stoneObject.type;
            _stoneObject.hp = float.Parse( _jsonData[i]["hp"].ToString() );
            _stoneObject.speed = float.Parse( _jsonData[i]["speed"].ToString() );
            _stoneObject.delayTime = float.Parse( _jsonData[i]["delayTime"].ToString() );

            StartCoroutine( Spawn( _stoneObject ) ); 
        }
    }

    IEnumerator Spawn(StoneObject stoneObject )
    {
        yield return new WaitForSeconds( stoneObject.delayTime );

        Vector3 posStone = posSpawn;

        // The entry's x offset is projected along the spawner's z rotation, converted from degrees
        // to radians: at 90 degrees an x of 2 moves the rock 2 up and not sideways.
        posStone.x = posStone.x + stoneObject.x * Mathf.Cos( transform.rotation.eulerAngles.z/180*Mathf.PI );
        posStone.y = posStone.y + stoneObject.x * Mathf.Sin( transform.rotation.eulerAngles.z/180*Mathf.PI );

        Stone _stone = PoolUtils.Spawn<Stone>("Rock", posStone, transform.rotation);

        _stone.SetInfo(stoneObject.type, stoneObject.hp, stoneObject.speed, stoneObject.isDrop, stoneObject.percentDrop,stoneObject.point );
        
        count -=1;
		if ( count <= 0 )
        {
            startCheckEnd = true;
        }
		
	}

    void Update()
    {
	    if(startCheckEnd && GameManager.state == GameManager.State.Playing )
        {
            sec +=Time.deltaTime;
            if (sec >= 7f )
		    {
			    startCheckEnd = false;
			    Destroy( gameObject );
		    }
        }
    }


    public static JsonData loadData(string fileName)
    {
        TextAsset _textAsset = (TextAsset)Resources.Load("DataRockWave/"+fileName);
        JsonData returnData = null;
        if (_textAsset != null)
        {
            string _json = _textAsset.text;
            returnData = JsonMapper.ToObject(_json);
        }
       
        return returnData;
    }
}
