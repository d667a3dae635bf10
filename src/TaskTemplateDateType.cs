namespace PELDEBEX.ServerCluster.Task
{
/// <summary>
/// Description for TaskTemplateDateType
/// </summary>
public enum TaskTemplateDateType
{
  /// <summary>
  /// Names are saved as text in template rows; renaming a member breaks rows already stored.
  /// </summary>
  Immediately,
  DaysAfter,
  SpecificDate
}
}
