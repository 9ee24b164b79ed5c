/*
 * Hurt state. StartState picks a random hurt clip for the enemy's stance, records the remaining
 * time and restarts that clip. Update ends the state once nothing plays on the object or it has no
 * Animation. Successors are linked with SetNextState.
 */
using UnityEngine;

class GetHitState:CarEnemyAI_StateBase
{

    public GetHitState() : base()
    {

    }
    public override void Initilize(string str)
    {
        animation = str;
    }
    public override bool Update(GameObject _obj)
    {
        Animation myAnim = _obj.GetComponent<Animation>();
        Globals.DEBUG_LOG(myAnim);
        
        if ((_obj.animation == null) || (!_obj.animation.isPlaying))
            return true;

        return false;
    }
    public override void PlayAnimation(GameObject _obj)
    {
        if (_obj.animation != null)
        {
            _obj.animation.Stop();
            _obj.animation.Play(animation); 
        }
        else
        {
            Globals.DEBUG_LOG("AAAAAAAAAAAAAAA" + _obj + "BBBBBBBBBBBB" + _obj.animation);
        }
    }

    public override void StartState(GameObject _obj, float _remTim)
    {
        //Pick a random hurt animation from the standing or the crouching set
        CarEnemyAI _carEnemyAI = _obj.GetComponent<CarEnemyAI>(); 
        // The clip chosen here replaces the one stored by Initilize. Random.Range with ints
        // excludes its upper bound, so any index can be picked. The object must carry CarEnemyAI
        // and the chosen array must not be empty, or the index is out of range.
        if (_carEnemyAI.enemyType == Globals.Enemy.EnemyType.STANDING)
            animation = _carEnemyAI.hurtStanding[Random.Range(0, _carEnemyAI.hurtStanding.Length)].name;
        else
            animation = _carEnemyAI.hurtCrouch[Random.Range(0, _carEnemyAI.hurtCrouch.Length)].name;

        remainTime = _remTim;
        PlayAnimation(_obj);
    }

    public override void SetNextState(CarEnemyAI_StateBase _nxtState)
    {
        nextState = _nxtState;
    }
    public override CarEnemyAI_StateBase ReturnNextState()
    {
        return nextState;
    }

}
