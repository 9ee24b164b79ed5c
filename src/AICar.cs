/*
 * Drives one pooled enemy car that trails a target car, moves relative to the player, turns on its
 * gunner and, once killed, tumbles before returning itself to the manager. SetInitialValues must
 * run on each reuse before the first frame: it resets flags, applies the sideways offset, enables
 * one AI variant and caches its damage component. Update changes m_Distance to slide the car along
 * the follow path that the inherited LateUpdate places it on, and LateUpdate here adds random side
 * drift. DieBitch switches the car to physics; four seconds later Update calls
 * AICarManager.AICarDied, which calls ActualDied to remove the rigidbody.
 */
using UnityEngine;
using System.Collections.Generic;

public class AICar : ActualCarFollower
{
    public int m_ID;
    public float m_XOffset;
    /// <summary>
    /// Set from the setting's spawn delay on reuse; DieBitch overwrites it with the time of death
    /// so Update can measure four seconds from it.
    /// </summary>
    public float m_TimeToDie = 5.0f;
    /// <summary>
    /// Seconds added up by Update on every frame, alive or dead.
    /// </summary>
    float m_TimeLived;
    bool m_Isliving;
    Rigidbody m_rigidBody;
    BoxCollider m_colliderBody;
    public GameObject m_PlayerCar;
    GameObject policeCar;
    /// <summary>
    /// True while the car follows the actual car; cleared once it has dropped behind the player and
    /// switched its target to the player car.
    /// </summary>
    bool m_InFront = true;

    /// <summary>
    /// When true the car holds a spot ahead of the player and shoots at once; when false it first
    /// falls back past the player.
    /// </summary>
    [HideInInspector]
    public bool willBeInFront = true;

    public float m_StartDistance;
    public float m_EndDistance;
    /// <summary>
    /// Replaced in Awake by the manager's value; how far behind the player a trailing car must be
    /// before it starts shooting.
    /// </summary>
    float m_MaxShootStartDistance = 5.0f;

    Vector3 m_TorqueAfterDead;
    /// <summary>
    /// The player car's follow distance behind the actual car, sampled in Awake and
    /// SetInitialValues; Update compares m_Distance against it.
    /// </summary>
    float m_PlayerDistanceTraveller;

    ParticleSystem m_SmokeParticles;

    EnemyDamage m_enemyReff;

    Transform CarMeshTranform;
    Transform carAndEnemy;

    Dictionary<E_CAR_ENEMY_TYPE, GameObject> m_CarAIList;
    public List<GameObject> m_DiffernetCarAI;
    bool m_CanShoot;

    [HideInInspector]
    public float sideDrift;

    [HideInInspector]
    public float frontDrift;

    [HideInInspector]
    public float backDrift;

    [HideInInspector]
    public bool remainOnCurve;

    [HideInInspector]
    public bool isOnCurve;

    [HideInInspector]
    public bool isForPart_1 = true;

    public float equiComp;

    float frontMoveVar;
    float frontMoveMeter;
    bool isMovingFront = true;

    float moveVar;
    /// <summary>
    /// Sideways distance travelled since the last change of direction; reset to zero on each
    /// change.
    /// </summary>
    public float moveMeter;
    bool isMovingOff = true;

    void Awake()
    {
        m_Isliving = true;

        // Finds objects by name, so a PlayerCar and an AICarManager must exist in the scene.
        GameObject playerCar = GameObject.Find("PlayerCar");
        policeCar = GameObject.Find("PoliceCar");

        ActualCarFollower actCar = playerCar.GetComponent<ActualCarFollower>();
        m_PlayerDistanceTraveller = actCar.m_Distance;
        CarMeshTranform = transform.Find("CarAndEnemy/CarMesh");
        carAndEnemy = transform.Find("CarAndEnemy");
        
        GameObject manager = GameObject.Find("AICarManager");
        m_MaxShootStartDistance = manager.GetComponent<AICarManager>().m_MaxShootStartDistance;        
    }

    public void SetInitialValues(AICarSetting a_AISetting)
    {
        // Removes a rigidbody left from an earlier death so the reused car is placed by the
        // follower again, not by physics.
        Object.Destroy(m_rigidBody);
        m_InFront = true;
        m_Isliving = true;
        GameObject playerCar = GameObject.Find("PlayerCar");
        ActualCarFollower actCar = playerCar.GetComponent<ActualCarFollower>();
        m_PlayerDistanceTraveller = actCar.m_Distance;
        m_TimeToDie = a_AISetting.m_Time;
        m_XOffset = a_AISetting.m_XOffset;
        Transform carAndEnemy = transform.Find("CarAndEnemy");
        // Shifts the visible car sideways in local space; SideDrift then moves it back and forth
        // from here.
        carAndEnemy.localPosition = new Vector3(m_XOffset, 0.0f, 0.0f);

        // AICarManager sets m_StartDistance to 0 and overwrites m_Distance again right after this
        // call.
        m_Distance = m_StartDistance;
        SetupAI(a_AISetting.m_AIType);
        GameObject e = null;
        // Keeps the last active entry; after SetupAI that is the variant whose parent was enabled.
        foreach (GameObject go in m_DiffernetCarAI)
        {
            if (go.active)
            {
                e = go;
            }
        }

        m_enemyReff = e.GetComponent<EnemyDamage>();
        m_CanShoot = false;
        isOnCurve = false;
        remainOnCurve = false;
    }

    // Update is called once per frame
    void Update()
    {
        m_TimeLived += Time.deltaTime;
        // overShootDistance is the smaller of 2 and m_MaxShootStartDistance; with the default of 5
        // it is 2.
        float overShootDistance = 2.0f;
        if (m_MaxShootStartDistance < 2.0f)
        {
            overShootDistance = m_MaxShootStartDistance;
        }
        if (m_Isliving)
        {
            if (m_InFront)
            {
                if (!willBeInFront)
                {
                    // Falls back 0.1 per frame along the path behind the actual car until it is
                    // overShootDistance behind the player. Example: player distance 15, overshoot
                    // 2 and a start of 10 take 70 frames to reach 17.
                    if (m_Distance < (m_PlayerDistanceTraveller + overShootDistance))
                    {
                        m_Distance += 0.1f;
                    }
                    else
                    {
                        m_InFront = false;
                        // Switches to following the player car at overShootDistance, which is
                        // roughly the spot it already holds behind the actual car, so the car does
                        // not jump.
                        m_TargetToFollow = m_PlayerCar;
                        m_Distance = overShootDistance;
                    }
                }
                else
                {
                    // Holds the car at least 2.5 ahead of the player; with a player distance of
                    // 15, m_Distance stays at 12.5 or less.
                    if (m_PlayerDistanceTraveller - m_Distance < 2.5f)
                    {
                        m_Distance = m_PlayerDistanceTraveller - 2.5f;
                    }
                    m_CanShoot = true;
                    transform.GetComponentInChildren<CarEnemyAI1>().CanShootNow(true);
                }

            }
            else
            {
                if (!willBeInFront)
                {
                    if (m_Distance < m_EndDistance)
                    {
                        // Keeps dropping back up to m_EndDistance. With overshoot 2, shoot start 5
                        // and end 10, shooting begins after 30 frames and the car stops moving
                        // back after 80.
                        m_Distance += 0.1f;
                        if (!m_CanShoot && m_Distance >= m_MaxShootStartDistance)
                        {
                            m_CanShoot = true;
                            transform.GetComponentInChildren<CarEnemyAI1>().CanShootNow(true);
                        }
                    }
                    else
                    {
                        // Once past m_EndDistance the gunner is enabled even if
                        // m_MaxShootStartDistance was larger than m_EndDistance.
                        if (!m_CanShoot)
                        {
                            m_CanShoot = true;
                            transform.GetComponentInChildren<CarEnemyAI1>().CanShootNow(true);
                        }
                    }
                }
                else
                {
                    m_CanShoot = true;
                    transform.GetComponentInChildren<CarEnemyAI1>().CanShootNow(true);
                }
            }
            FixedUpdate();
        }
        else
        {
            // DieBitch set m_TimeToDie to the death time, so this fires four seconds after death;
            // AICarDied deactivates the object, which stops Update, so it runs once.
            if (m_TimeLived >= m_TimeToDie + 4.0f)
            {
                GameObject manager = GameObject.Find("AICarManager");
                AICarManager carManager = manager.GetComponent<AICarManager>();
                carManager.AICarDied(gameObject);
            }
        }
    }

    public void LateUpdate()
    {
        if (m_Isliving)
        {

            // The car is placed on the follow path only while alive, leaving the rigidbody from
            // DieBitch free to move it after death.
            base.LateUpdate();
            // Aligns the mesh with the root's look-at rotation.
            CarMeshTranform.rotation = transform.rotation;

            // Side drift pauses on curves, leaving carAndEnemy where it last stopped.
            if (isOnCurve)
            {
                return;
            }
            SideDrift();
        }
    }

    void DoSomething()
    {
        bool hasPlayed = false;
        bool difset = false;
        bool right = true;
        if (moveMeter > Mathf.Abs(m_XOffset) && isMovingOff)
        {
            equiComp = moveMeter - Mathf.Abs(m_XOffset);
        }	
        moveVar = Random.Range(0.2f, 0.8f) * Time.deltaTime;

        if (isMovingOff)
        {
            if (m_XOffset > 0)
            {
                carAndEnemy.position = new Vector3(carAndEnemy.position.x + moveVar, carAndEnemy.position.y, carAndEnemy.position.z);
            }
            else
            {
                carAndEnemy.position = new Vector3(carAndEnemy.position.x - moveVar, carAndEnemy.position.y, carAndEnemy.position.z);
            }
        }
        else
        {
            if (m_XOffset > 0)
            {
                carAndEnemy.position = new Vector3(carAndEnemy.position.x - moveVar, carAndEnemy.position.y, carAndEnemy.position.z);
            }
            else
            {
                carAndEnemy.position = new Vector3(carAndEnemy.position.x + moveVar, carAndEnemy.position.y, carAndEnemy.position.z);
            }
        }


        if (moveMeter > sideDrift)
        {
            isMovingOff = !isMovingOff;
            moveMeter = 0;
        }
    }

    public void DieBitch()
    {
        m_Isliving = false;
        transform.GetComponentInChildren<CarEnemyAI1>().CanShootNow(false);
        // A heavy, non-kinematic rigidbody lets gravity and torque take over; LateUpdate stops
        // placing the car once m_Isliving is false.
        m_rigidBody = gameObject.AddComponent<Rigidbody>();
        m_rigidBody.mass = 1000;
        m_rigidBody.angularDrag = 1.0f;
        m_rigidBody.useGravity = true;
        rigidbody.isKinematic = false;
        m_TorqueAfterDead = transform.up;
        // Starts the four-second countdown that Update checks.
        m_TimeToDie = m_TimeLived;

        if (m_rigidBody != null)
        {
            Globals.DEBUG_LOG("Rigidbody was here");

            // Pushes the random value away from zero by 8, for a spin of 8 to 10 either way: -1.5
            // becomes -9.5 and 0.5 becomes 8.5.
            float m_RandomTorqueFactor = Random.Range(-2.0f, 2.0f);
            if (m_RandomTorqueFactor < 0.0f)
                m_RandomTorqueFactor -= 8.0f;
            else
                m_RandomTorqueFactor += 8.0f;

            if (isForPart_1)
            {
                // Changes angular velocity at once about the car's own up axis, whatever its mass.
                m_rigidBody.AddRelativeTorque(m_RandomTorqueFactor * Vector3.up, ForceMode.VelocityChange);            
            }

            audio.volume = 1.0f * Globals.gSoundVol;
            if (!audio.isPlaying)
                audio.Play();
        }

    }

    void SideDrift()
    {
        // Steps 0.2 to 0.8 units per second, scaled by frame time, along world x rather than the
        // car's own sideways axis.
        moveVar = Random.Range(0.2f, 0.8f) * Time.deltaTime;
        moveMeter += moveVar;

        // While isMovingOff is set the car moves in world x against the sign of m_XOffset,
        // otherwise with it.
        if (isMovingOff)
        {
            if (m_XOffset > 0)
            {
                carAndEnemy.position = new Vector3(carAndEnemy.position.x - moveVar, carAndEnemy.position.y, carAndEnemy.position.z);
            }
            else
            {
                carAndEnemy.position = new Vector3(carAndEnemy.position.x + moveVar, carAndEnemy.position.y, carAndEnemy.position.z);
            }
        }
        else
        {
            if (m_XOffset > 0)
            {
                carAndEnemy.position = new Vector3(carAndEnemy.position.x + moveVar, carAndEnemy.position.y, carAndEnemy.position.z);
            }
            else
            {
                carAndEnemy.position = new Vector3(carAndEnemy.position.x - moveVar, carAndEnemy.position.y, carAndEnemy.position.z);
            }
        }


        // Changes direction after sideDrift units; with sideDrift 1 and an average step of 0.5 per
        // second this is about every two seconds. A sideDrift of 0 changes direction every frame.
        if (moveMeter > sideDrift)
        {
            isMovingOff = !isMovingOff;
            moveMeter = 0;
        }
    }

    void FrontDrift()
    {
        // Moves carAndEnemy along world z, forward until frontMoveMeter reaches frontDrift and
        // back until it reaches -backDrift; with both set to 1 it swings across 2 units.
        frontMoveVar = Random.Range(0.2f, 0.8f) * Time.deltaTime;
        float carML = carAndEnemy.position.x;
        if (isMovingFront)
        {
            frontMoveMeter += frontMoveVar;

            carAndEnemy.position = new Vector3(carAndEnemy.position.x, carAndEnemy.position.y, carAndEnemy.position.z + frontMoveVar);
            if (frontMoveMeter >= frontDrift)
            {
                isMovingFront = false;
            }
        }
        else
        {
            frontMoveMeter -= frontMoveVar;

            carAndEnemy.position = new Vector3(carAndEnemy.position.x, carAndEnemy.position.y, carAndEnemy.position.z - frontMoveVar);
            if (frontMoveMeter <= (backDrift * -1.0f))
            {
                isMovingFront = true;
            }
        }

    }

    void SetupAI(E_CAR_ENEMY_TYPE a_CarEnemyType)
    {
        GameObject selected = null;

        string objectToFind = string.Empty;

        // Maps each enemy type to the name of one entry in m_DiffernetCarAI.
        switch (a_CarEnemyType)
        {
            case E_CAR_ENEMY_TYPE.ECET_BLACK_HUMAN:
                objectToFind = "AI_CopBlack";
                break;

            case E_CAR_ENEMY_TYPE.ECET_BLACK_SYNTH:
                objectToFind = "AI_BlackSynth";
                break;

            case E_CAR_ENEMY_TYPE.ECET_GREY_SYNTH:
                objectToFind = "AI_GreySynth";
                break;

            case E_CAR_ENEMY_TYPE.ECET_GREY_HUMAN:
                objectToFind = "AI_CopGrey";
                break;
        }

        // Enables the parent of the matching entry and disables every other parent, so one variant
        // shows.
        foreach (GameObject go in m_DiffernetCarAI)
        {
            if (go.name == objectToFind)
            {
                selected = go;
                go.transform.parent.gameObject.SetActiveRecursively(true);
            }
            else
            {
                go.transform.parent.gameObject.SetActiveRecursively(false);
            }
        }

        // Resets the chosen variant's gunner and damage state for this reuse.
        CarEnemyAI1 carEnemyAI = selected.GetComponentInChildren<CarEnemyAI1>();
        carEnemyAI.Reset();

        EnemyDamage enemyDamage = selected.GetComponentInChildren<EnemyDamage>();
        enemyDamage.Reset();
    }

    /// <summary>
    /// Called by AICarManager.AICarDied when the car goes back to the pool; removes the rigidbody
    /// added at death.
    /// </summary>
    public void ActualDied()
    {
        if (m_rigidBody)
        {
            Object.Destroy(m_rigidBody);
        }
    }
}
