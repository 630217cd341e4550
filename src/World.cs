/*
 * Pairs a display name with an Action; both are fixed in the constructor and exposed only through
 * getters.
 */
using System;

public class World 
{
    private Action _worldAction;
    private String _worldName;

    public World(String worldName, Action worldAction)
    {
        _worldName = worldName;
        _worldAction = worldAction;
    }

    public Action worldAction
    {
        get { return _worldAction; }
    }
    
    public String worldName
    {
        get { return _worldName; }
    }
}
