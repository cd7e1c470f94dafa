/*
 * Exports a wave layout. In Start it reads the Stone component and local position of each child.
 * It writes them as a JSON array to a file under DataRockWave in the project data folder, named
 * after this object.
 */
using UnityEngine;
using LitJson;
using System.IO;

public class CreateDataRock : MonoBehaviour
{
	
	// Use this for initialization
	void Start ()
	{
		GoWrite ();
	}

	private void GoWrite ()
	{
		JsonData entries = JsonMapper.ToObject ("[]");
		for (int i = 0; i<transform.childCount; i++) {
			StoneObject stone = new StoneObject ();
			Stone stn = transform.GetChild (i).GetComponent<Stone> ();
			stone.x = transform.GetChild (i).localPosition.x;
			stone.percentDrop = stn.percentBonus;
			stone.isDrop = stn.dropBonus;
			stone.point = stn.pointForDie;
			// type is percentBonus divided by 5, e.g. 20 gives 4.
			stone.type = stn.percentBonus / 5;
			stone.hp = stn.hp;
			stone.speed = stn.speed;
			// delayTime is the distance above y 8 divided by speed, e.g. y 14 at speed 3 gives 2.
			stone.delayTime = (transform.GetChild (i).localPosition.y - 8.0f) / stone.speed;

			JsonData entry = new JsonData ();
			entry ["x"] = stone.x;
			entry ["percentDrop"] = stone.percentDrop;
			entry ["isDrop"] = stone.isDrop;
			entry ["point"] = stone.point;
			entry ["type"] = stone.type;
			entry ["hp"] = stone.hp;
			entry ["speed"] = stone.speed;
			entry ["delayTime"] = stone.delayTime;
			entries.Add (entry);
		}
		WriteJson (gameObject.name, entries);
	}



	// Update is called once per frame
	void Update ()
	{
	
	}

	public void WriteJson (string to_fileName_dot_json, JsonData content)
	{
		string filePath = Application.dataPath + "/DataRockWave/" + to_fileName_dot_json;
		// Any existing file is deleted first, so each run replaces its contents.
		if (File.Exists (filePath))
			File.Delete (filePath);
		StreamWriter sw = File.CreateText (filePath);
		sw.Write (content.ToJson ());
		sw.Close ();
	}
}
