/*
 * Ties a task template to a stored binary file under a display name, in a serializable ObjectBase
 * entity; a fourth value, TempLoc, is kept alongside.
 */
using System;
using System.Diagnostics;
using PELDEBEX.ServerCluster.Common;
namespace PELDEBEX.ServerCluster.Task
{
[Serializable]
[Item("TaskAttachmentTemplate")]
public class TaskAttachmentTemplate : ObjectBase<TaskAttachmentTemplate>
{
  #region Fields

  [DebuggerBrowsable(DebuggerBrowsableState.Never)]
  private Guid m_taskTemplateId;

  [DebuggerBrowsable(DebuggerBrowsableState.Never)]
  private Guid m_binaryFileId;

  [DebuggerBrowsable(DebuggerBrowsableState.Never)]
  private String m_name;

  [DebuggerBrowsable(DebuggerBrowsableState.Never)]
  private String m_tempLoc;

  #endregion Fields

  #region Properties

  [Field("CVtaskTemplateId")]
  public Guid TaskTemplateId { get => this.m_taskTemplateId; set => this.m_taskTemplateId = value; }
  [Field("CVbinaryFileId")]
  public Guid BinaryFileId { get => this.m_binaryFileId; set => this.m_binaryFileId = value; }
  [Field("CVname")]
  public String Name { get => this.m_name; set => this.m_name = value; }
  /// <summary>
  /// TempLoc carries no Field attribute, unlike the three properties above it.
  /// </summary>
  public String TempLoc { get => this.m_tempLoc; set => this.m_tempLoc = value; }
  #endregion Properties

  #region Constructors

  /// <summary>
  /// Returns Name unchanged, so a new instance with no name set yields null.
  /// </summary>
  public override String ToString()
  {
    return Name;
  }

  public TaskAttachmentTemplate()
  {
  }
  #endregion Constructors
}
}
