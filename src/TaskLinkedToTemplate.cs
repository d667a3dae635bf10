/*
 * Links a task template to another entity by its id and entity type. The type is kept as its name
 * string in a Field-tagged private field, and a typed property sits in front of it.
 */
using System;
using System.Diagnostics;
using PELDEBEX.ServerCluster.Common;
namespace PELDEBEX.ServerCluster.Task
{
[Serializable]
[Item("TaskLinkedToTemplate")]
public class TaskLinkedToTemplate : ObjectBase<TaskLinkedToTemplate>
{
  #region Fields

  [DebuggerBrowsable(DebuggerBrowsableState.Never)]
  private Guid m_taskTemplateId;

  [DebuggerBrowsable(DebuggerBrowsableState.Never)]
  private Guid m_entityId;

  [Field("CVentityType")]
  private String m_entityType;

  #endregion Fields

  #region Properties

  [Field("CVtaskTemplateId")]
  public Guid TaskTemplateId { get => this.m_taskTemplateId; set => this.m_taskTemplateId = value; }
  [Field("CVentityId")]
  public Guid EntityId { get => this.m_entityId; set => this.m_entityId = value; }
  public EntityType EntityType
  {
    get
    {
      // Parses case-sensitively. On a new instance the string is still null and Enum.Parse throws
      // ArgumentNullException, and an unknown name throws ArgumentException.
      return (EntityType)Enum.Parse(typeof(EntityType), this.m_entityType, false);
    }
    set
    {
      this.m_entityType = value.ToString();
    }
  }
  #endregion Properties

  #region Constructors

  public TaskLinkedToTemplate()
  {
  }
  #endregion Constructors
}
}
