namespace WPFCommonControls.Triggers
{
    /// <summary>Turns an event's arguments into the parameter a command is run with.</summary>
    public interface IEventArgsConverter
    {
        object Convert(object value, object parameter);
    }
}
