/// <summary>
/// Constant label and message texts for a Playmaker set-data test scene, grouped so that its UI can
/// refer to them by name.
/// </summary>
public class SetDataPlaymakerStrings {
    public const string HeaderLbl = "GDE Playmaker Set Data Test Scene";
    public const string ResetAll = "Reset All";
    public const string SingleDataLbl = "Single Data";
    public const string ListDataLbl = "List Data";
    public const string SetLbl = "Set";
    public const string StayTunedMsg = "GDE Playmaker Arrays are not supported yet. Stay Tuned!";
}
