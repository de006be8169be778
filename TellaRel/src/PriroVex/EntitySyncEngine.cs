/*
 * Pulls changed rows for every entity agent in this assembly from the server and writes them into
 * the local SQLite tables. For each agent type, Sync works out the table code from the entity type
 * and reads the last MaxFlowId from TransType. It calls the client method by name and applies
 * deletes and saves through the agent's commands inside one transaction. It then records the new
 * MaxFlowId and writes a TransLog row. SyncAll runs Sync over AgentTypes in order and reports
 * progress through the optional IMessageNotify.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Data;
using System.Data.SQLite;
using System.Diagnostics;
using System.Linq;
using System.Reflection;
using PriroVex.Entity;
using PriroVex.Service;

namespace PriroVex
{
    /// <summary>
    /// 同步引擎：对每个实体代理，向其 [ApiClientType] 客户端取 Get{Code}EntityList(flowId[, branchId])（促销是 GetPromotionEntity），
    /// 在一个事务里按代理的命令写入本地表，并在 TransType 表里记下每张表的 MaxFlowId，下次只取变化的行。
    /// </summary>
    public class EntitySyncEngine
    {
        private readonly SQLiteConnection _conn;
        private readonly string _branchId;
        private readonly IMessageNotify _notify;

        public EntitySyncEngine(SQLiteConnection conn, string branchId, IMessageNotify notify = null)
        {
            _conn = conn;
            _branchId = branchId;
            _notify = notify;
        }

        /// <summary>
        /// 所有同步代理，基础资料在前
        /// </summary>
        public static List<Type> AgentTypes
        {
            get
            {
                // Finds concrete subclasses of EntityAgent by reflection and puts basic-info
                // agents first, then sorts by type name. For example, ItemClsEntityAgent comes
                // before ItemEntityAgent because "C" sorts before "E".
                return typeof(EntityAgent).Assembly.GetTypes()
                    .Where(t => !t.IsAbstract && t.IsSubclassOf(typeof(EntityAgent)))
                    .OrderBy(t => Attr<IsBasicInfoEntityAttribute>(t).IsBasicInfoEntity ? 0 : 1).ThenBy(t => t.Name).ToList();
            }
        }

        private static TAttr Attr<TAttr>(Type agentType) where TAttr : Attribute
        {
            // Looks up the attribute on the type and its base classes, since inherit is true.
            return (TAttr)Attribute.GetCustomAttribute(agentType, typeof(TAttr), true);
        }

        /// <summary>
        /// 同步全部表；fullReload 时清空本地表并从头取。返回写入的行数
        /// </summary>
        public int SyncAll(bool fullReload)
        {
            // There is no try here, so an exception from one table stops the remaining tables and
            // skips OnSyncCompleted.
            if (_notify != null) _notify.OnStartSync();
            int count = 0;
            foreach (Type agentType in AgentTypes)
            {
                count += Sync(agentType, fullReload);
            }
            if (_notify != null) _notify.OnSyncCompleted();
            return count;
        }

        public int Sync(Type agentType, bool fullReload)
        {
            // Expects the agent to derive directly from EntityAgent<T>, and takes T as the entity
            // type.
            Type entityType = agentType.BaseType.GetGenericArguments()[0];
            // Removes every "Entity" from the name, so PromotionEntity gives "Promotion". That
            // code becomes the TransType FunName and part of the method name.
            string code = entityType.Name.Replace("Entity", "");
            // With no TransType row yet, GetMaxFlowId also returns 0, so a table's first sync
            // behaves like a full reload.
            int flowId = fullReload ? 0 : GetMaxFlowId(code);
            DateTime start = DateTime.Now;
            Stopwatch watch = Stopwatch.StartNew();

            object client = Activator.CreateInstance(Attr<ApiClientTypeAttribute>(agentType).ApiClientType);
            // Tries Get{code}EntityList first, then Get{code}Entity, which is the form the
            // promotion client uses.
            MethodInfo method = client.GetType().GetMethod("Get" + code + "EntityList") ?? client.GetType().GetMethod("Get" + code + "Entity");
            // A one-parameter method gets only flowId. Otherwise branchId is passed as the second
            // argument.
            object[] args = method.GetParameters().Length == 1 ? new object[] { flowId } : new object[] { flowId, _branchId };
            object response;
            try
            {
                response = method.Invoke(client, args);
            }
            catch (TargetInvocationException ex)
            {
                // Reflection wraps the client's exception, so this notifies the UI and rethrows
                // the inner exception.
                if (_notify != null) _notify.OnWcfUnAvaliable();
                throw ex.InnerException;
            }
            // A null List is treated as no rows.
            IList rows = (IList)response.GetType().GetProperty("List").GetValue(response) ?? new object[0];
            int maxFlowId = (int)response.GetType().GetProperty("MaxFlowId").GetValue(response);

            EntityAgent last = null;
            using (SQLiteTransaction tx = _conn.BeginTransaction())
            {
                // Clears the local table and its details. This runs on an agent built around a
                // blank entity, because no record may have come back.
                if (flowId == 0)
                {
                    EntityAgent first = NewAgent(agentType, Activator.CreateInstance(entityType));
                    Exec(first.DeleteAllCmd);
                    Exec(first.DeleteAllDetailCmd);
                }
                // Emptied so ids staged by a previous table are not applied to this one.
                new SQLiteCommand("delete from Temp_Deleted", _conn).ExecuteNonQuery();
                bool staged = false;
                foreach (object entity in rows)
                {
                    last = NewAgent(agentType, entity);
                    if (last.IsDelete)
                    {
                        // Deletes are staged when the agent supports it, or executed one by one
                        // otherwise.
                        if (last.TempInsertCommand != null)
                        {
                            Exec(last.TempInsertCommand);
                            staged = true;
                        }
                        else
                        {
                            Exec(last.DeleteCommand);
                        }
                    }
                    else
                    {
                        Save(last, Attr<ContainDetailsAttribute>(agentType).ContainDetails);
                    }
                }
                if (staged)
                {
                    // The staged batch delete needs no record values, so the last agent's commands
                    // serve for the whole set.
                    Exec(last.TempDeleteCommand);
                    Exec(last.TempDelDetailCmd);
                }
                // Math.Max keeps the stored mark from going back: with a stored 120 and a server
                // MaxFlowId of 0, it stays 120.
                SetMaxFlowId(code, last == null ? entityType.Name : last.Name, Math.Max(flowId, maxFlowId));
                tx.Commit();
            }
            if (last != null)
            {
                // Runs after commit, and only if at least one row came back.
                last.ExecAdditionAction();
            }
            AddTransLog(code, start, rows.Count, watch.Elapsed.TotalSeconds);
            if (_notify != null) _notify.NotifyUI(string.Format("{0}: {1}", last == null ? code : last.Name, rows.Count));
            return rows.Count;
        }

        private EntityAgent NewAgent(Type agentType, object entity)
        {
            EntityAgent agent = (EntityAgent)Activator.CreateInstance(agentType, entity);
            agent.PosDataConn = _conn;
            return agent;
        }

        /// <summary>
        /// 有从表或没有更新命令的先删后插；否则先更新，没有该行再插入
        /// </summary>
        private static void Save(EntityAgent agent, bool containDetails)
        {
            // Update first. If the update affects no row, or the agent has details or no update
            // command, the record is inserted along with its detail rows.
            if (!containDetails && agent.UpdateCommand != null)
            {
                if (agent.UpdateCommand.ExecuteNonQuery() > 0)
                {
                    return;
                }
            }
            else
            {
                Exec(agent.DeleteCommand);
            }
            Exec(agent.InsertCommand);
            foreach (IDbCommand cmd in agent.InsertDetailsCommands)
            {
                Exec(cmd);
            }
        }

        private static void Exec(IDbCommand cmd)
        {
            if (cmd != null)
            {
                cmd.ExecuteNonQuery();
            }
        }

        public int GetMaxFlowId(string code)
        {
            SQLiteCommand cmd = new SQLiteCommand("select MaxFlowId from TransType where FunName=@FunName", _conn);
            cmd.Parameters.AddWithValue("@FunName", code);
            object value = cmd.ExecuteScalar();
            // Returns 0 both when no row exists (null) and when the column is NULL (DBNull).
            return value == null || value == DBNull.Value ? 0 : Convert.ToInt32(value);
        }

        private void SetMaxFlowId(string code, string name, int maxFlowId)
        {
            // Upsert in one command: it updates the row if present, or inserts it with Status 1.
            // Name is written only on insert.
            SQLiteCommand cmd = new SQLiteCommand(@"update TransType set MaxFlowId=@MaxFlowId, LastDate=@LastDate, LastStatus=1 where FunName=@FunName;
                insert into TransType(Name, FunName, MaxFlowId, LastDate, LastStatus, Status) select @Name, @FunName, @MaxFlowId, @LastDate, 1, 1
                where not exists(select 1 from TransType where FunName=@FunName);", _conn);
            cmd.Parameters.AddWithValue("@FunName", code);
            cmd.Parameters.AddWithValue("@Name", name);
            cmd.Parameters.AddWithValue("@MaxFlowId", maxFlowId);
            cmd.Parameters.AddWithValue("@LastDate", DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss"));
            cmd.ExecuteNonQuery();
        }

        private void AddTransLog(string code, DateTime start, int count, double seconds)
        {
            // Insert…select takes the type Id from TransType, so the log row depends on the row
            // SetMaxFlowId has just ensured.
            SQLiteCommand cmd = new SQLiteCommand(@"insert into TransLog(start_date, end_date, count, time, complete, type, maxdate, FailCount)
                select @start, @end, @count, @time, @complete, Id, @end, 0 from TransType where FunName=@FunName", _conn);
            cmd.Parameters.AddWithValue("@FunName", code);
            cmd.Parameters.AddWithValue("@start", start.ToString("yyyy-MM-dd HH:mm:ss"));
            cmd.Parameters.AddWithValue("@end", DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss"));
            cmd.Parameters.AddWithValue("@count", count);
            cmd.Parameters.AddWithValue("@time", seconds);
            // A sync that returns no rows is logged as ALREADY_LATEST. Any other sync is logged as
            // ALL_FINISH.
            cmd.Parameters.AddWithValue("@complete", (int)(count == 0 ? OperFinishType.ALREADY_LATEST : OperFinishType.ALL_FINISH));
            cmd.ExecuteNonQuery();
        }
    }
}
