/*
 * State for a crouched shot. StartState stores the remaining time and restarts the stored clip
 * after stopping all others. Update reports done once the object has no Animation or nothing plays
 * on it, and never reads the remaining time. SetNextState and ReturnNextState chain it to the
 * following state.
 */
using UnityEngine;

//Shoot State - whenever enemy shoot
class CrouchShootState:CarEnemyAI_StateBase
{

    public CrouchShootState() : base()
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

        //if there is no animation on object, dont play it.
        if (_obj.animation == null)
            return true ;
        if (!_obj.animation.isPlaying)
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
