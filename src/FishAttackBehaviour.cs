/*
 * Drives the player fish: swimming up and down and jumping through its Rigidbody, surface
 * detection, eating prey and people, capturing boats, fighting enemies and the timed boost. Button
 * handlers set the isDown and isUp flags, and Update turns them into velocity each frame. A
 * release freezes the body briefly before its constraints are restored. Trigger callbacks sort
 * contacts by tag and hand them to coroutines that hold a victim in the mouth for a second before
 * scoring. Attack and animation state is shared through static flags on My_AnimationHandler, and
 * each score goes to both the Pause and the LevelsTargetHandler found in the scene.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Diagnostics;
using SWS;
using UnityEngine;
using UnityStandardAssets.CrossPlatformInput;
using Debug = UnityEngine.Debug;
using Object = UnityEngine.Object;


public class FishAttackBehaviour : MonoBehaviour
{

    public GameObject waterFountain_Particle;
    public GameObject bloodParticle;
    public GameObject playerMouth;
    /// <summary>
    /// Fish eaten since the last growth step; it resets to zero at ten and is added to health on
    /// each meal.
    /// </summary>
    public int totalEatedFishes;
    /// <summary>
    /// People eaten in total; it is never reset here, so each meal heals by the running count.
    /// </summary>
    public int totalEatedPeople;
    Vector3 pos;
    bool isDown,isUp;
    /// <summary>
    /// Static so other scripts can read it, and reset in Start so a reloaded scene does not inherit
    /// a boost.
    /// </summary>
    public static bool isBoostUp = false;
    public GameObject boostParticle;
    public GameObject fishMat_Obj;
    public Material[] fishMat;
    /// <summary>
    /// Counts down by Time.deltaTime during enemy contact, and damage lands when it reaches zero
    /// before it refills from resettime. One timer serves both Enemy and BigEnemy, so overlap costs
    /// damage once per second in total.
    /// </summary>
    private float healthDecreaseTimer = 1f;
    private float resettime = 1f;
    float y_posForJump;
    bool isJumpTrue;
    My_AnimationHandler my_anim;
    private Rigidbody rigBody;
    Pause pause;
    LevelsTargetHandler lvlsTarget;
    SoundController soundController;
    public GameObject raineffact;
    /// <summary>
    /// True while under water, so the surface sound plays once per arrival; false after surfacing,
    /// so the game music restarts once per dive. Because it starts false, the first underwater
    /// frame restarts the game music.
    /// </summary>
    bool canEnableSoundOnSurface;
    bool tmp;
    /// <summary>
    /// Set when a Boat trigger is entered and cleared by the first capture, so the snap and crew
    /// spawn in OnTriggerStay happen once per entry.
    /// </summary>
    bool canCaptureBoat;
    public GameObject spawnEnemyOnBoat;
    public GameObject bodyParts;
    public GameObject pointToBeBody;
    /// <summary>
    /// The running boost coroutine, kept so a new pickup can stop it before starting another.
    /// </summary>
    Coroutine boostTimer;


    void Awake()
    {
        soundController = FindObjectOfType<SoundController>();
        if (soundController != null)
        {
            soundController.StopMusicPlay();
            soundController.InGamePlay();
        }

        rigBody = GetComponent<Rigidbody>();
        // Joystick gets the Rigidbody through a static field, set here in Awake before any Start
        // runs.
        Joystick.rigBody = rigBody;
        pause = FindObjectOfType<Pause>();
    }
    void Start()
    {
        lvlsTarget = FindObjectOfType<LevelsTargetHandler>();
        my_anim = FindObjectOfType<My_AnimationHandler>();
        isBoostUp = false;
    }

    // Update is called once per frame
    void Update()
    {
        pos = gameObject.transform.position;
        // 83.65 is the surface height. At or above it only the jump button is offered and the rain
        // shows; below it only the up button is offered. Clearing isUp here stops a held up button
        // from pushing on past the surface.
        if (gameObject.transform.position.y >= 83.65f)
        {
            pause.UpBTnDisable();
            pause.JumpBTnEnable();
            if(canEnableSoundOnSurface)
            {
                if (soundController != null)
                {
                    soundController.SurfaceWAterSound();
                }

                canEnableSoundOnSurface = false;
            }

            raineffact.SetActive(true);
            isUp = false;
        }
        else
        {
            
                pause.UpBTnEnable();
                pause.JumpBTnDisable();
                raineffact.SetActive(false);
            if(canEnableSoundOnSurface==false)
            {
                if (soundController != null)
                {
                    soundController.InGamePlay();
                }

                canEnableSoundOnSurface = true;
            }
            
        }

        if (isJumpTrue)
        {
            print(gameObject.transform.position.y);
        }

        if (isDown)
        {
            // The Y freeze bit is cleared every frame before the velocity is set, because a
            // release or a jump landing may still have Y frozen. Down speed is a fixed 6 units per
            // second.
            rigBody.constraints &= ~RigidbodyConstraints.FreezePositionY;
            BTnDownPres();
        }
            

        if(isUp)
        {
            rigBody.constraints &= ~RigidbodyConstraints.FreezePositionY;
            BTnUpPres();
        }
           

        

    }

    /// <summary>
    /// Runs the 25 second boost: swaps to fishMat[1] and back to fishMat[0], so fishMat needs at
    /// least two entries. A second pickup while one runs restarts the one timer.
    /// </summary>
    IEnumerator BoostOverDelay()
    {
       
        fishMat_Obj.GetComponent<SkinnedMeshRenderer>().material = fishMat[1];
        boostParticle.SetActive(true);
        isBoostUp = true;
        yield return new WaitForSeconds(25);
        isBoostUp = false;
        fishMat_Obj.GetComponent<SkinnedMeshRenderer>().material = fishMat[0];
        boostParticle.SetActive(false);
    }

    void OnTriggerEnter(Collider other)
    {
        if (other.gameObject.tag == "Boat")
        {
            canCaptureBoat = true;
            print("tmp: true");
        }
       
         if (other.gameObject.tag == "Boost")
      {
      	if (boostTimer != null)
      		StopCoroutine(boostTimer);
      	boostTimer = StartCoroutine(BoostOverDelay());
      	other.gameObject.SetActive(false);
         if (soundController != null)
        {
            soundController.PowerUpSound();
        }
      }
      // With the boost on, prey is hidden and scored at once, without the eating coroutine. This
      // is the first test in the else-if chain, so the later Pre branch runs only without the
      // boost. Integer Random.Range excludes 20, so scores run from 10 to 19.
      if (other.gameObject.tag == "Pre" && isBoostUp)
        {
            other.gameObject.SetActive(false);
            int score = UnityEngine.Random.Range(10, 20);
            pause.OnKillGivenScore_Txt(score);
            lvlsTarget.EnemyDieText_Gen(score);
        }
        else if (other.gameObject.tag == "Public")
        {
            print(other.gameObject.name);
            // Public and unboosted Pre both go to attacAnim, which picks its branch by tag. The
            // victim's spline walker is stopped so it stays in the mouth.
            StartCoroutine(attacAnim(other.gameObject));
            other.gameObject.GetComponent<splineMove>().Stop();
     
            if (soundController != null)
            {
                soundController.EnemyDeathSound();
            }
        }
        else if (other.gameObject.tag == "Pre")
        {
            print(other.gameObject.name);
            StartCoroutine(attacAnim(other.gameObject));
            other.gameObject.GetComponent<splineMove>().Stop();
            if (soundController != null)
            {
                soundController.EatFishSound();
            }
        }
        else if (other.gameObject.tag == "People")
        {
            print(other.gameObject.tag);
            // People keep moving here; the people coroutine stops their spline as its first step.
            StartCoroutine(people(other.gameObject));
            if (soundController != null)
            {
                soundController.EnemyDeathSound();
            }
        }
    }

    void OnTriggerExit(Collider other)
    {
      

    }

    void OnTriggerStay(Collider other)
    {

        // A boat is only captured while the attack animation flag is set; canCaptureBoat makes the
        // snap to the player and crew spawn happen once per entry.
        if(other.gameObject.tag == "Boat")
        {
            print(other.gameObject.name);
                   if(My_AnimationHandler.isAttackTrue)
                         {
                       
                              if(canCaptureBoat)
                                {
                                    canCaptureBoat=false;
                                    other.gameObject.GetComponent<BoxCollider>().isTrigger=false;
                                 other.gameObject.transform.position=new Vector3(transform.position.x, transform.position.y , transform.position.z);
                                
                                 if(other.gameObject.GetComponent<BoatGenMen>().isMenEnable)
                                  {
                                                   // The crew prefab spawns once per boat at child 1's
                                                   // pose, lowered by 5 units. isMenEnable is then
                                                   // cleared, so a later capture of the same boat
                                                   // spawns no crew.
                                                   GameObject men=Instantiate(spawnEnemyOnBoat,other.gameObject.transform.GetChild(1).position,other.gameObject.transform.GetChild(1).rotation);
                                                  
                                                  men.transform.position=new Vector3(men.transform.position.x,men.transform.position.y-5,men.transform.position.z);
                                                   print("Tmp2");
                                                   other.gameObject.GetComponent<BoatGenMen>().isMenEnable=false;  
                                  }
                                                
                                 other.gameObject.transform.GetChild(1).gameObject.SetActive(false);

                                }
                          // These steps repeat on every stay call while attacking, not only the
                          // first. The 5000-mass Rigidbody is added only once, but a DestroyBoat
                          // coroutine starts on each call, so the boat hides 10 seconds after the
                          // first of them.
                          other.gameObject.GetComponent<splineMove>().Stop();    
                         other.gameObject.GetComponent<BoxCollider>().isTrigger=false;

                         if(!other.gameObject.GetComponent<Rigidbody>())
                             {
                               Rigidbody rig= other.gameObject.AddComponent<Rigidbody>();
                                rig.mass=5000f;
                             }
                      
                             StartCoroutine(DestroyBoat(other.gameObject));
                         }   
         
        }
         // With the boost on, a plain Enemy is hidden on contact and deals no damage; BigEnemy is
         // not affected by the boost.
         if (isBoostUp&&other.gameObject.tag == "Enemy")
        {
            other.gameObject.SetActive(false); }
        else if (other.gameObject.tag == "Enemy")
        {
            // 5 damage per second of overlap through the shared timer, followed by a death check.
            PlayerHealthDecrease_DealyTime(5);
            
            if (gameObject.GetComponent<PlayerHealth>().currentHealth <=0)
            {
                PlayerDeath();
            }
            // While attacking, the enemy loses 1 health on every stay call, so kill speed follows
            // the physics rate, not time. At zero the enemy turns into a trigger, plays Death on
            // child 0's Animator, gets a Rigidbody and is hidden 3 seconds later.
            if (My_AnimationHandler.isAttackTrue&&other.gameObject.GetComponent<EnemyHealth>() !=null&& other.gameObject.GetComponent<EnemyHealth>().currentHealth > 0f)
            {
                EnemyHealth_Decrease(other.gameObject);
                if (other.gameObject.GetComponent<EnemyHealth>().currentHealth <= 0f)
                {
                    if (other.gameObject != null)
                    {
                        other.gameObject.GetComponent<BoxCollider>().isTrigger = true;
                        other.gameObject.transform.GetChild(0).GetComponent<Animator>().SetBool("Death", true);
                        other.gameObject.AddComponent<Rigidbody>();
                        StartCoroutine(DestroyEnemyShark(other.gameObject));
                        print("EnemyDeath");
                    }
                }
            }
        }

        else if (other.gameObject.tag == "BigEnemy")
        {
            // BigEnemy costs 100 per second of contact; apart from that it is handled like Enemy.
            PlayerHealthDecrease_DealyTime(100);

            if (gameObject.GetComponent<PlayerHealth>().currentHealth <= 0)
            {
                PlayerDeath();
            }
            if (My_AnimationHandler.isAttackTrue && other.gameObject.GetComponent<EnemyHealth>() != null && other.gameObject.GetComponent<EnemyHealth>().currentHealth > 0f)
            {
                EnemyHealth_Decrease(other.gameObject);
                if (other.gameObject.GetComponent<EnemyHealth>().currentHealth <= 0f)
                {
                    if (other.gameObject != null)
                    {
                        other.gameObject.GetComponent<BoxCollider>().isTrigger = true;
                        other.gameObject.transform.GetChild(0).GetComponent<Animator>().SetBool("Death", true);
                        other.gameObject.AddComponent<Rigidbody>();
                        StartCoroutine(DestroyEnemyShark(other.gameObject));
                    }
                }
            }
        }
    }

    public void PlayerDeath()
    {
        // Disabling the collider ends all trigger callbacks, so no damage or eating arrives after
        // death. The Rigidbody added to child 0 lets the body fall.
        gameObject.GetComponent<BoxCollider>().enabled = false;
        My_AnimationHandler.isDeathTrue = true;
        my_anim.Death_Animation();
        pause.GameOverPanel();
        gameObject.transform.GetChild(0).gameObject.AddComponent<Rigidbody>();
    }

    public void IsAttackTrue()
    {
        My_AnimationHandler.isAttackTrue = true;
 
    }
    public void IsAttackfalse()
    {
        My_AnimationHandler.isAttackTrue = false;
        // Ending an attack also freezes the body for half a second, the same way a button release
        // does.
        StartCoroutine(RigidBodyEnableDisableTime());
    }

    IEnumerator people(GameObject obj)
    {
        print(obj.tag);
        obj.GetComponent<splineMove>().Stop();
        My_AnimationHandler.isSmallAttackTrue = true;
        // The person is parented to the mouth at a fixed local offset. After one second it is
        // destroyed, bodyParts spawn at pointToBeBody, and a score of 10 to 19 goes to both Pause
        // and the level target handler.
        obj.transform.parent = playerMouth.transform;
       
        obj.transform.localPosition = new Vector3(-0.74f, -6.46f, -0.7f);
        obj.transform.rotation = Quaternion.Euler(0, 0, 0);

        yield return new WaitForSeconds(1);
        Object.Instantiate(bodyParts, pointToBeBody.transform.position, pointToBeBody.transform.rotation);
        Object.Destroy(obj);
        My_AnimationHandler.isSmallAttackTrue = false;
        int score = UnityEngine.Random.Range(10, 20);
        pause.OnKillGivenScore_Txt(score);
        lvlsTarget.EnemyDieText_Gen(score);
    }

    IEnumerator attacAnim(GameObject obj)
    {
           if(obj.tag=="Pre")
        {
           My_AnimationHandler.isSmallAttackTrue = true;
            obj.transform.parent = playerMouth.transform;
            bloodParticle.SetActive(true);
            obj.transform.localPosition = new Vector3(0, 0, 0);
            yield return new WaitForSeconds(1);
            obj.SetActive(false);
            totalEatedFishes++;
            // Healing adds the running count, so the third fish since growth heals 3. It applies
            // only when health is below max before the add.
            if ( gameObject.GetComponent<PlayerHealth>().currentHealth < gameObject.GetComponent<PlayerHealth>().maxHealth)
            {
                gameObject.GetComponent<PlayerHealth>().currentHealth += totalEatedFishes;
            }
            // Integer division gives 10 / 2 == 5, and the count resets at that point, so every
            // tenth fish grows the player by 0.1 on each axis.
            if (totalEatedFishes/2 == 5)
            {
                gameObject.transform.localScale = new Vector3(this.transform.localScale.x + 0.1f, this.transform.localScale.y + 0.1f, this.transform.localScale.z + 0.1f);
                totalEatedFishes = 0;
            }
            bloodParticle.SetActive(false);
            My_AnimationHandler.isSmallAttackTrue = false;
            int score = UnityEngine.Random.Range(10, 20);
            pause.OnKillGivenScore_Txt(score);
            lvlsTarget.EnemyDieText_Gen(score);
        }
        else
        {
            print("Public 2");
            My_AnimationHandler.isSmallAttackTrue = true;
            obj.transform.parent = playerMouth.transform;
            bloodParticle.SetActive(true);
            // Public victims sit at the same mouth offset as people, but they are hidden rather
            // than destroyed.
            obj.transform.localPosition = new Vector3(-0.74f, -6.46f, -0.7f);
            obj.transform.rotation = Quaternion.Euler(0, 0, 0);

            yield return new WaitForSeconds(1);
            Object.Instantiate(bodyParts, pointToBeBody.transform.position, pointToBeBody.transform.rotation);
            obj.SetActive(false);
            totalEatedPeople++;
            if (gameObject.GetComponent<PlayerHealth>().currentHealth < gameObject.GetComponent<PlayerHealth>().maxHealth)
            {
                gameObject.GetComponent<PlayerHealth>().currentHealth += totalEatedPeople;
            }
            bloodParticle.SetActive(false);
            My_AnimationHandler.isSmallAttackTrue = false;
            int score = UnityEngine.Random.Range(10, 20);
            pause.OnKillGivenScore_Txt(score);
            lvlsTarget.EnemyDieText_Gen(score);
        }
    }

    IEnumerator DestroyBoat(GameObject obj)
    {
        yield return new WaitForSeconds(10);
        obj.SetActive(false);
    }

    IEnumerator DestroyEnemyShark(GameObject obj)
    {
        // The death sound plays at once, and the body stays visible for 3 seconds first.
        if (soundController != null)
        {
            soundController.FishDeathSound();
        }

        yield return new WaitForSeconds(3);
        obj.SetActive(false);
    }

    void PlayerHealthDecrease_DealyTime(int demage)
    {



        // Inside OnTriggerStay the step is the fixed timestep; at 0.02 s, 50 contact calls bring
        // 1.0 down to zero and one hit lands.
        healthDecreaseTimer -= Time.deltaTime;

        if (healthDecreaseTimer <= 0.0f)
        {
            gameObject.GetComponent<PlayerHealth>().PlayerDeamage(demage);
            StartCoroutine(bloodSplash());
            healthDecreaseTimer = this.resettime;//second
        }

    }

    IEnumerator bloodSplash()
    {
        pause.bloodSplashImg.SetActive(true);
        yield return new WaitForSeconds(0.5f);
        pause.bloodSplashImg.SetActive(false);
    }

    void EnemyHealth_Decrease(GameObject enemy)
    {
        enemy.GetComponent<EnemyHealth>().EnemyDemage(1);
    }

    public void BTnDownPres()
    {
        rigBody.velocity = Vector3.down * 6;
    }

    public void BTnUpPres()
    {
        // 83.75 sits just above the 83.65 surface line, so the fish can rise slightly past the
        // line where Update clears isUp.
        if(gameObject.transform.position.y<=83.75f)
        {
            rigBody.velocity = Vector3.up * 6;
            print("up2");
        }
        
    }

    public void IsDownBtnDown()
    {
        isDown = true;
        My_AnimationHandler.isDownTrue = true;
    }
    public void IsDownBtnUp()
    {
        isDown = false;
        My_AnimationHandler.isDownTrue = false;
        StartCoroutine(RigidBodyEnableDisableTime());
    }

    IEnumerator RigidBodyEnableDisableTime()
    {
        // The fish holds completely still for 0.5 s. After that, only the X and Z positions and
        // the X and Z rotations stay frozen, leaving Y and Y rotation free.
        rigBody.constraints = RigidbodyConstraints.FreezeAll;

             yield return new WaitForSeconds(0.5f);
        rigBody.constraints = RigidbodyConstraints.FreezePositionX | RigidbodyConstraints.FreezePositionZ | RigidbodyConstraints.FreezeRotationX | RigidbodyConstraints.FreezeRotationZ;
    }

    public void IsUpBtnDown()
    {
        isUp = true;
        My_AnimationHandler.isUpTrue = true;
        print("up2");
    }
    public void IsUpBtnUp()
    {
        isUp = false;
        My_AnimationHandler.isUpTrue = false;
            StartCoroutine(RigidBodyEnableDisableTime());
    }

    public void JumpBtnPress()
    {
       
        print("jjump");
        if(soundController!=null)
        {
            soundController.JumpSound();
        }
        StartCoroutine(JumpWithReg_Wait());

    }

    IEnumerator JumpWithReg_Wait()
    {
     isJumpTrue=false;
    pause.JumpBTnDisable();
    // The takeoff height is stored so the jump ends exactly where it began.
    y_posForJump=gameObject.transform.position.y;
    pause.jumpBtn.SetActive(false);
    rigBody.constraints &= ~RigidbodyConstraints.FreezePositionY;
     // This assignment replaces the whole mask, leaving every position free and every rotation
     // frozen during the arc.
     rigBody.constraints=RigidbodyConstraints.FreezeRotation;
    gameObject.GetComponent<Rigidbody>().useGravity=true;
    // The fish launches upward at 10 units per second under gravity. After 1.95 s gravity goes
    // off, every position axis is frozen, the fish is put back at the stored height and the jump
    // button shows again.
    gameObject.GetComponent<Rigidbody>().velocity = Vector3.up * 10f;
    yield return new WaitForSeconds(1.95f);
    gameObject.GetComponent<Rigidbody>().useGravity=false;
    rigBody.constraints= RigidbodyConstraints.FreezePositionY | RigidbodyConstraints.FreezePositionX | RigidbodyConstraints.FreezePositionZ | RigidbodyConstraints.FreezeRotationX | RigidbodyConstraints.FreezeRotationZ;
    gameObject.transform.position=new Vector3(gameObject.transform.position.x,y_posForJump,gameObject.transform.position.z);
    pause.JumpBTnEnable();
    pause.jumpBtn.SetActive(true);
    // Y stays frozen for 0.1 s after the snap back so the restored height is not disturbed before
    // movement resumes with the same constraints a button release leaves.
    yield return new WaitForSeconds(0.1f);
    rigBody.constraints &= ~RigidbodyConstraints.FreezePositionY;
    print("after:"+gameObject.transform.position.y);
    }
}
