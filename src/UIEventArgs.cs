/*
 * Base event arguments that let a UI event carry one caller-supplied object.
 */
using System;

public class UIEventArgs : EventArgs
{
    public object UserState {
        get;
        set;
    }
}
