/*
 * Carries only the id and subject of a template. Unlike the entities above, this serializable
 * class does not derive from ObjectBase.
 */
using System;
using System.Diagnostics;
using PELDEBEX.ServerCluster.Common;
namespace PELDEBEX.ServerCluster.Task
{
[Serializable]
[Item("")]
public class TaskTemplateShort
{
  #region Fields

  [DebuggerBrowsable(DebuggerBrowsableState.Never)]
  private Guid m_id;

  [DebuggerBrowsable(DebuggerBrowsableState.Never)]
  private String m_subject;

  #endregion Fields

  #region Properties

  /// <summary>
  /// Id is virtual, so a derived class may override it.
  /// </summary>
  [Field("CVid")]
  public virtual Guid Id { get => this.m_id; set => this.m_id = value; }
  [Field("CVsubject")]
  public String Subject { get => this.m_subject; set => this.m_subject = value; }
  #endregion Properties

  #region Constructors

  public TaskTemplateShort()
  {
  }
  #endregion Constructors
}
}
