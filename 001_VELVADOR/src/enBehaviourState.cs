/// <summary>
/// None is first, so it is the default value. Members are numbered by order, so inserting one
/// shifts every later value stored as a number.
/// </summary>
public enum enBehaviourState
{
    //This object has nothing to do
    None,

    //The object is looking for it's target destination
    ChangingPosition,
    
    //The object is standing at the target destination and the behaviour state will determine what to do next
    ArrivedAtPosition,
    
    //The object will chose a random state
    ChoosingBehaviour,
    
    //The object will shut down and not do anything
    ShutDown,

    //The object will stand in place unless it encounters other objects of similar nature.
    Blocking,
    
    //The object will shove similar objects in front of it.
    Pushing,

    //The object will choose a destination close to the last known destination or stay in place and will only change it's destination
    //once another object of the same nature encounters it.
    CallingForBackup,

    //The object is destroyed and not applicable
    Destroyed
}
