/*
 * Declares class attributes that each carry one bool or one Type, and an abstract agent base that
 * exposes the database commands for writing an entity into the local store. EntityAgent<T> keeps a
 * typed entity in the untyped InnerEntity slot and carries default values for all nine attributes.
 * Derived agents must supply Name, both primary key names, InsertCommand and DeleteCommand. They
 * may override the optional commands, which default to null or to an empty list. The connection to
 * use is set from outside through PosDataConn.
 */
using System;
using System.Collections.Generic;
using System.Data;

namespace PriroVex
{
    #region attribute

    /// <summary>
    /// Holds a Type for the annotated class; because Inherited is true, classes derived from it see
    /// the same value through reflection unless they declare the attribute themselves.
    /// </summary>
    [AttributeUsage(AttributeTargets.Class, Inherited = true)]
    class ApiClientTypeAttribute : Attribute
    {
        public ApiClientTypeAttribute(Type apiClientType)
        {
            ApiClientType = apiClientType;
        }

        public Type ApiClientType { get; set; }
    }

    [AttributeUsage(AttributeTargets.Class, Inherited = true)]
    class ContainDetailsAttribute : Attribute
    {
        public ContainDetailsAttribute(bool containDetails)
        {
            ContainDetails = containDetails;
        }

        public bool ContainDetails { get; set; }
    }

    /// <summary>
    /// 初始化时是否放在前20秒
    /// </summary>
    [AttributeUsage(AttributeTargets.Class, Inherited = true)]
    public class IsBasicInfoEntityAttribute : Attribute
    {
        public IsBasicInfoEntityAttribute(bool isBasicInfoEntity)
        {
            IsBasicInfoEntity = isBasicInfoEntity;
        }

        public bool IsBasicInfoEntity { get; set; }
    }

    [AttributeUsage(AttributeTargets.Class, Inherited = true)]
    public class NeedDeleteAttribute : Attribute
    {
        public NeedDeleteAttribute(bool needDelete)
        {
            NeedDelete = needDelete;
        }

        /// <summary>
        /// 是否需要删除
        /// </summary>
        public bool NeedDelete { get; set; }
    }

    [AttributeUsage(AttributeTargets.Class, Inherited = true)]
    public class NeedInsertAttribute : Attribute
    {
        public NeedInsertAttribute(bool needInsert)
        {
            NeedInsert = needInsert;
        }

        public bool NeedInsert { get; set; }
    }

    [AttributeUsage(AttributeTargets.Class, Inherited = true)]
    class NeedResetFlagOnServerAttribute : Attribute
    {
        public NeedResetFlagOnServerAttribute(bool needResetFlagOnServer)
        {
            NeedResetFlagOnServer = needResetFlagOnServer;
        }

        /// <summary>
        /// 已更新至服务端
        /// </summary>
        public bool NeedResetFlagOnServer { get; set; }
    }

    /// <summary>
    /// 是否需要同步最初设计思想是：如果实体类有多个同名简单属性，但需要映射的字段不同，根据redordid往下拉资料时会报错重复的prilabel，所以需要在实体类自身赋值的时候就把RecordId屏蔽掉
    /// </summary>
    [AttributeUsage(AttributeTargets.Class)]
    public class NeedSyncAttribute : Attribute
    {
        public NeedSyncAttribute(bool needAsyn)
        {
            NeedAsyn = needAsyn;
        }

        public bool NeedAsyn { get; set; }
    }

    [AttributeUsage(AttributeTargets.Class, Inherited = true)]
    public class NeedUpdateAttribute : Attribute
    {
        public NeedUpdateAttribute(bool needUpdate)
        {
            NeedUpdate = needUpdate;
        }

        public bool NeedUpdate { get; set; }
    }

    /// <summary>
    /// POS据设置为false可以提高性能 是否需要上传
    /// </summary>
    [AttributeUsage(AttributeTargets.Class)]
    public class NeedUploadAttribute : Attribute
    {
        public NeedUploadAttribute(bool needUpload)
        {
            NeedUpload = needUpload;
        }

        public bool NeedUpload { get; set; }
    }

    [AttributeUsage(AttributeTargets.Class, Inherited = true)]
    public class OnlySyncOnStartAttribute : Attribute
    {
        public OnlySyncOnStartAttribute(bool onlySyncOnStart)
        {
            OnlySyncOnStart = onlySyncOnStart;
        }

        public bool OnlySyncOnStart { get; set; }
    }

    #endregion

    /// <summary>
    /// 同步实体代理的基类：把服务端的一条实体写入本地库的各条命令
    /// </summary>
    public abstract class EntityAgent
    {
        /// <summary>
        /// Protected storage that derived agents can fill and return from their overrides; the
        /// members shown here never read these fields, and the virtual command properties below
        /// return null or a fresh list instead.
        /// </summary>
        protected IDbCommand _tempInsertCommand, _tempDeleteCommand, _tempDelDetailCmd, _deleteAllCmd, _deleteAllDetailCmd, _insertCommand, _updateCommand, _deleteCommand;
        protected List<IDbCommand> _insertDetailsCommands;

        /// <summary>
        /// Untyped holder of the entity; EntityAgent&lt;T&gt;.Entity reads and writes it as T, and
        /// the base Code property reads its runtime type.
        /// </summary>
        protected object InnerEntity { get; set; }

        /// <summary>
        /// 本地库连接，由同步引擎设置
        /// </summary>
        public IDbConnection PosDataConn { protected get; set; }

        public abstract string Name { get; }
        /// <summary>
        /// Removes every "Entity" substring from the runtime type name, e.g. GoodsEntity gives
        /// Goods; it throws if InnerEntity is null.
        /// </summary>
        public virtual string Code { get { return InnerEntity.GetType().Name.Replace("Entity", ""); } }
        public virtual bool IsDelete { get { return false; } }
        public virtual string KeyWordValue { get { return ""; } }
        public abstract IDbCommand InsertCommand { get; }
        public abstract IDbCommand DeleteCommand { get; }
        public virtual IDbCommand UpdateCommand { get { return null; } }
        public virtual IDbCommand TempInsertCommand { get { return null; } }
        public virtual IDbCommand TempDeleteCommand { get { return null; } }
        public virtual IDbCommand TempDelDetailCmd { get { return null; } }
        public virtual IDbCommand DeleteAllCmd { get { return null; } }
        public virtual IDbCommand DeleteAllDetailCmd { get { return null; } }
        /// <summary>
        /// A new empty list is built on each call, so anything added to the returned list is not
        /// kept.
        /// </summary>
        public virtual List<IDbCommand> InsertDetailsCommands { get { return new List<IDbCommand>(); } }
        public abstract string PrimaryKeyFieldCode { get; }
        public abstract string PrimaryKeyDbCode { get; }

        /// <summary>
        /// 一张表同步完成后的附加动作
        /// </summary>
        public virtual void ExecAdditionAction()
        {
        }
    }

    /// <summary>
    /// Defaults for every typed agent; because AllowMultiple is not set, a derived agent that
    /// declares one of these attributes itself shows its own value instead of this one when read
    /// with inheritance.
    /// </summary>
    [NeedUpload(false)]
    [NeedDelete(true)]
    [NeedInsert(true)]
    [NeedUpdate(true)]
    [NeedSync(false)]
    [IsBasicInfoEntity(true)]
    [OnlySyncOnStart(false)]
    [ContainDetails(false)]
    [NeedResetFlagOnServer(true)]
    public abstract class EntityAgent<T> : EntityAgent
        where
            T : class
    {
        #region  构造/析构函数

        /// <summary>
        /// The entity is stored only through the protected Entity setter, so only this class and
        /// derived agents can replace it later.
        /// </summary>
        protected EntityAgent(T entity)
        {
            Entity = entity;
        }

        #endregion

        #region 属性及索引器

        /// <summary>
        /// Gives the same result as the base Code, but reads the type through the typed Entity,
        /// which is the same object as InnerEntity.
        /// </summary>
        public override string Code
        {
            get { return Entity.GetType().Name.Replace("Entity", ""); }
        }

        public T Entity
        {
            // The cast cannot fail for values set through Entity, since the setter accepts only T.
            get { return (T)InnerEntity; }
            protected set { InnerEntity = value; }
        }

        #endregion
    }
}
