/*
 * Pairs a task template id with a user id in a serializable ObjectBase entity. Each of its two
 * Guid properties carries a Field attribute.
 */
using System;
using System.Diagnostics;
using PELDEBEX.ServerCluster.Common;
namespace PELDEBEX.ServerCluster.Task
{
[Serializable]
[Item("TaskAssignToTemplate")]
public class TaskAssignToTemplate : ObjectBase<TaskAssignToTemplate>
{
  #region Fields

  [DebuggerBrowsable(DebuggerBrowsableState.Never)]
  private Guid m_taskTemplateId;

  [DebuggerBrowsable(DebuggerBrowsableState.Never)]
  private Guid m_userId;

  #endregion Fields

  #region Properties

  [Field("CVtaskTemplateId")]
  public Guid TaskTemplateId { get => this.m_taskTemplateId; set => this.m_taskTemplateId = value; }
  [Field("CVuserId")]
  public Guid UserId { get => this.m_userId; set => this.m_userId = value; }
  #endregion Properties

  #region Constructors

  /// <summary>
  /// Both ids stay Guid.Empty until they are set.
  /// </summary>
  public TaskAssignToTemplate()
  {
  }
  #endregion Constructors
}
}
