namespace PELDEBEX.ServerCluster.Task
{
/// <summary>
/// Description for ReminderTemplateType
/// </summary>
public enum ReminderTemplateType
{
  /// <summary>
  /// Names are saved as text in reminder rows; renaming a member breaks rows already stored.
  /// </summary>
  Popup,
  Email,
  SMS
}
}
