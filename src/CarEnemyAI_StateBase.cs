using UnityEngine;

//SuperClass for all enemy state class
abstract class CarEnemyAI_StateBase
{
    //Name of the animation the state plays
    protected string animation;

    //Time left in the state
    protected float remainTime;

    //State that follows this one
    protected CarEnemyAI_StateBase nextState;

    //Initilize necessary variables for state on animations
    public abstract void Initilize(string str);
    
    //Update function
    public abstract bool Update(GameObject _obj);

    //Plays animation specific for state
    public abstract void PlayAnimation(GameObject _obj);

    //sets next enemy state, mainly called by update
    public abstract void SetNextState(CarEnemyAI_StateBase _nxtState);
    
    public abstract CarEnemyAI_StateBase ReturnNextState();

    //Changes the next state for enemy
    public abstract void StartState(GameObject _obj, float _remTim);

};
