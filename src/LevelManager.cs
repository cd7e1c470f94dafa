/*
 * Runs a level's waves in order. Each wave is the Resources prefab "Level<level>-<n>", spawned
 * hidden. Update then shows an "n/waveLength" title for two seconds before enabling the wave. Once
 * the wave object is destroyed, the index advances and the next wave spawns after one second,
 * until waveLength is reached and the state becomes Win.
 */
using UnityEngine;
using System.Collections;

public class LevelManager : SingletonGame<LevelManager>
{
    GameObject checkWave;
	GameObject wave;
	public int waveLength;
    public int level;
    int i;
    bool check;
	public GameObject titleWave;
	bool startCheckNull;

    void Start()
    {
        Create();
    }

    void Update()
    {
		if (GameManager.state == GameManager.State.Win || GameManager.state == GameManager.State.GameOver) {
			return;
		}
		if (!startCheckNull) {
			return;
		}
        // Unity's equality makes checkWave compare as null once the wave object is destroyed.
        if (checkWave != null)
        {
            if(!check)
            {
                ShowWave();
            }
        }
        else
        {
            if(check)
            {
                ++i;
                check = false;
				// With waveLength 3, clearing the third wave makes i equal 3, which sets Win.
				if(i == waveLength)
                {
					GameManager.state = GameManager.State.Win;
                }
                else
                {
                    StartCoroutine(CreateWave());
                }
            }

        }
    }

    public int GetWave()
    {
        // Returns the current wave counted from 1.
        return i + 1;
    }

    void Create()
    {
		wave = (GameObject)Resources.Load ("Level" + level +"-" + (i + 1));
        checkWave = Instantiate(wave, Vector3.zero, wave.transform.rotation);
        checkWave.SetActive(false);
		startCheckNull = true;
    }

    IEnumerator CreateWave()
    {
        yield return new WaitForSeconds(1f);
        Create();
    }

	void ShowWave() {
		check = true;
		titleWave.GetComponent<tk2dTextMesh> ().text = (i+1) + "/" + waveLength;
		titleWave.SetActive (true);
		Invoke ("Show", 2f);
	}

	void Show() {
		titleWave.SetActive (false);
		checkWave.SetActive (true);
	}
}
