using UnityEngine;
using DG.Tweening;

public class Stone : MonoBehaviour
{
    // máu
    public float hp;

    // tốc độ rơi
    public float speed;

    // bonus
    public GameObject bonus;

    // có rớt bonus hay không
    public bool dropBonus;

    // % rớt bonus
    public int percentBonus;

    // là con gà
    public bool chicken;

    // điểm sau khi chết
    public int pointForDie;

    // check lerp mauk
    bool checkTake;

    public GameObject effect;

    public Sprite[] sprites;

    public Collider2D[] bCol2D;

    public GameObject[] effectSub;

    // Start is called before the first frame update
    void Start()
    {
        
    }

    private void OnEnable()
    {
        Init();
    }


    /// <summary>
    /// Initialize data
    /// </summary>
    void Init()
    {
        if ( dropBonus )
        {
            // Roll is 0 to 99; the bonus is kept when roll is below percentBonus, e.g. 16 keeps
            // it on 16 rolls.
            int _random = Random.Range(0, 100);
            if ( _random >= percentBonus )
                dropBonus = false;
        }

        if ( chicken )
        {
            Invoke("StartAnim", Random.Range(0.3f, 2f ) );
            GetComponent<Collider2D>().isTrigger = true;
        } 
            
    }

    public void SetInfo( int type, float hp, float speed, bool isDrop, int percentDrop , int point )
    {
        this.hp = hp;
        this.speed = speed;
        // Init rolls again with this wave's percentage when the rock drops at all.
        dropBonus = isDrop;
        percentBonus = percentDrop;
        pointForDie = point;

        // type must be 1 to 3; it selects that type's collider and effect.
        bCol2D[ type -1 ].enabled = true;

        // Each type owns two sprites, e.g. type 2 picks index 2 or 3.
        int _random = Random.Range( type * 2 - 2 , 2 * type ) ;
        GetComponent<SpriteRenderer>().sprite = sprites[_random];

        effectSub[ type -1 ].SetActive( true );

        Init();
    }

    // Update is called once per frame
    void Update()
    {

        if ( GameManager.state != GameManager.State.Playing )
            return;

        transform.Translate( Vector3.down * Time.deltaTime * speed );

        // Rocks leaving below local y -8 are removed without scoring.
        if ( transform.localPosition.y <= -8f )
        {
            Destroy();
        }
    }

    private void OnTriggerEnter2D(Collider2D c)
    {
        if (c.gameObject.tag == "bull")
        {
            BulletController _bullet = c.gameObject.GetComponent<BulletController>();
            hp -= _bullet.dmg;

            // checkTake blocks a new shake until the current one ends.
            if ( !checkTake && chicken )
            {
                TakeDmg();
            }

            // Only the hit that takes hp to 0 kills; later hits before Destroy takes effect award
            // nothing.
            if ( hp <= 0 && hp + _bullet.dmg > 0 )
            {
                GameObject.FindGameObjectWithTag("Score").GetComponent<Score>().AddPoint(pointForDie);

                // A pending power-up flag takes priority over this rock's own bonus and is
                // consumed by this kill.
                if ( ItemManager.powerUp )
                {
                    Drop( 3 );
                    ItemManager.powerUp = false;
                }
                else if ( ItemManager.superPower )
                {
                    Drop( 4 );
                    ItemManager.superPower = false;
                }
                else if ( dropBonus )
                {
                    BonusController bc = PoolUtils.Spawn<BonusController>("Bonus",  transform.position, Quaternion.identity);

                    // A bonus percentage of 50 or more upgrades the dropped bonus.
                    if ( percentBonus >= 50 )
                        bc.SuperPower();
                }
                if ( effect != null )
                    Instantiate( effect , transform.position, Quaternion.identity);

                if ( chicken )
                    GameObject.Find("ChickenKill").GetComponent<SoundFollow>().PlaySound();
				else
					GameObject.Find("StoneKill").GetComponent<SoundFollow>().PlaySound();

                Destroy();
            }
			
			// The bullet is removed on every hit, killing or not.
			_bullet.Destroy ();
        }

        if ( c.gameObject.tag == "Player")
        {
            Destroy();
        }
    }

    void Destroy()
    {
        
        // Chickens are destroyed; rocks go back to the pool.
        if ( chicken )
        {
            Destroy( gameObject );
        } 
        else 
        {
            // Colliders and effects are all switched off so the next SetInfo leaves only its type
            // active.
            bCol2D[0].enabled = false;
            bCol2D[1].enabled = false;
            bCol2D[2].enabled = false;

            effectSub[0].SetActive( false );
            effectSub[1].SetActive( false );
            effectSub[2].SetActive( false );

            PoolUtils.Despawn( transform );
        }
    }

    // spawm bonus
    void Drop( int index )
    {
        var bonusObject = PoolUtils.Spawn<BonusController>("Bonus", transform.position , Quaternion.identity);
        bonusObject.SetType( index );
    }

    /// <summary>
    /// hiệu ứng lắc lắc khi bị thương
    /// </summary>
    void TakeDmg( )
    {
        checkTake = true;
        // Only the first child's tween clears checkTake, 0.2 seconds after the hit.
        transform.GetChild(0).DOLocalJump( transform.GetChild(0).localPosition , transform.GetChild(0).localPosition.y +.1f, 1,.2f, false).OnComplete(EndTake);

        transform.GetChild(1).DOLocalJump( transform.GetChild(1).localPosition , transform.GetChild(1).localPosition.y +.1f, 1,.2f, false);
    }

    void EndTake()
    {
        checkTake = false;
    }

    // Bắt đầu cho con gà chạy
    void StartAnim()
    {
        GetComponentInChildren<Animator>().SetInteger( "state", 1);
    }
}
