/*
 * Wraps a Haxe-side game logic context so that commands run locally and the state changes they
 * cause reach subclasses. The constructor builds the context, command API and query API through
 * abstract hooks. SetDefs must run before Init, because Init passes the stored _defData to the
 * context together with the parsed state and services. Execute picks the next command id and the
 * current time, runs the command in the context, and queues a batch item. It then walks the
 * returned changes in DispatchChanges, which turns each Set or Delete path into a stack for
 * DispatchChange.
 */
using elravan;
using System;
using System.Collections.Generic;
using System.Runtime.CompilerServices;
using haxe;
using haxe.root;
using haxe.lang;

using elravan.core;

using Array = haxe.root.Array;

namespace Elravan.SharedLogic {

  abstract class NativeSharedLogicBase<TContext, TCommandAPI, TQueryAPI, TDefData, TGameData> : IDisposable, IServices, ISharedLogicBase<TCommandAPI, TQueryAPI, TDefData, TGameData>
    where TContext: Context
  {

    /// <summary>
    /// Add and remove are synchronized so subscribers can attach from several threads; the event
    /// fires at the end of each Init.
    /// </summary>
    public event Action<TGameData> DataInited {
      [MethodImpl(MethodImplOptions.Synchronized)]
      add {
        _dataInited += value;
      }
      [MethodImpl(MethodImplOptions.Synchronized)]
      remove {
        _dataInited -= value;
      }
    }

    private Action<TGameData> _dataInited;

    public TCommandAPI Commands { get; private set; }
    public TQueryAPI Queries { get; private set; }
    public TDefData Defs { get; private set; }
    public TGameData Data { get; private set; }

    public Elravan.Common.TimeProvider TimeProvider { get; private set; }

    /// <summary>
    /// Patched definitions kept from SetDefs for Init; it stays null if Init runs first.
    /// </summary>
    protected object _defData;

    protected readonly TContext _context;
    protected readonly Server.ProcessingQueue _processingQueue;

    // тут должен быть создан контекст игры и т.д.
    protected NativeSharedLogicBase(Server.ProcessingQueue processingQueue)
    {
      TimeProvider = new Elravan.Common.TimeProvider();
      _processingQueue = processingQueue;
      // These hooks run inside the base constructor, so overrides execute before any subclass
      // constructor body and cannot rely on fields set there.
      _context = InitContext();
      Commands = InitCommands();
      Queries = InitQueries();
    }

    public virtual void SetDefs(String defs, String[] groups)
    {
      object parced_defs = Json.parse(defs);

      // The parsed JSON is patched for the given groups; the result is stored for Init and given
      // to the context before InitDefs builds the typed view.
      _defData = _context.getPatchedDefs(parced_defs, groups);

      _context.setDefs(_defData);

      Defs = InitDefs();
    }

    public void Init(String stateJson, String servicesJson)
    {
      object gameState = Json.parse(stateJson);
      Array serices = ParseServices(servicesJson);
      _context.init(gameState, _defData, serices);
      // Data is built from the same parsed state object that the context received.
      Data = InitGameData(gameState);
      if (_dataInited != null)
      {
        _dataInited(Data);
      }
    }

    public void AddServices(String servicesJson)
    {
      // Goes straight to Json.parse, without the empty-input handling that ParseServices gives
      // Init.
      _context.addServices((Array)Json.parse(servicesJson));
    }

    public virtual void Dispose()
    {
    }

    public String GetBuildId()
    {
      return Context.getBuildId();
    }

    protected abstract TContext InitContext();
    protected abstract TCommandAPI InitCommands();
    protected abstract TQueryAPI InitQueries();
    protected abstract TDefData InitDefs();

    protected abstract TGameData InitGameData(object src);

    public abstract void UseServiceResult(string id);
    public abstract void StoreServices();

    protected abstract void DispatchChange(Stack<string> path, object value);

    protected abstract int LastCommandId { get; }

    protected abstract void AfterExecute();

    protected abstract void ProcessClientEvent(object data);

    private Array ParseServices(String servicesJson)
    {
      // Null or empty input yields an empty array, so Init works with no services.
      if (string.IsNullOrEmpty(servicesJson))
      {
        return new Array();
      }
      return (Array)Json.parse(servicesJson);
    }

    protected virtual object Execute (String name, Array args)
    {
      // The base never stores the id, so LastCommandId must advance as commands run: a last id of
      // 41 gives 42, and a value that never changes would repeat ids.
      int id = LastCommandId + 1;
      long time = TimeProvider.GetTime();

      UnityEngine.Debug.Log ("Executing command " + name + " with args " + args + " and time " + time);

      var result = _context.execute(id, time, name, args);
      string argsJson = Json.stringify(args, null, null);
      // The hash, the change description and later the changes and the result are read by field
      // name from the object the context returns.
      _processingQueue.AddBatchItem (new BatchItem(id, time, name, argsJson, Convert.ToInt32(Reflect.field(result, "hash")), (String)Reflect.field(result, "changesDescription")));

      bool isNeedUploadLogs = DispatchChanges((Array)Reflect.field(result, "changes"));

      if (isNeedUploadLogs) {
        _processingQueue.SendBatchAuto ();
      }

      // Runs after dispatch and any batch send, just before the result is returned.
      AfterExecute ();

      return Reflect.field(result, "result");
    }

    protected bool DispatchChanges (Array changes)
    {
      bool isNeedUploadLogs = false;
      for (var i = 0; i < changes.length; i++)
      {
        var change = (Change)changes[i];
        Array path = null;
        object value = null;

        // Only Set and Delete yield a path, and Delete leaves value null. An unknown tag throws,
        // and changes before it have already been dispatched.
        switch (change.getTag())
        {
          case "Set":
            path = (Array)((ParamEnum)change).@params[0]; 
            value = ((ParamEnum)change).@params[1]; 
            break;
          case "Delete":
            path = (Array)((ParamEnum)change).@params[0]; 
            break;
          case "UseService":
            break;
          case "CreateService":
            break;
          case "Stat":
            break;
          case "ExecuteServerCommand":
            isNeedUploadLogs = true;
            break;
          case "ClientEvent":
            ProcessClientEvent(((ParamEnum)change).@params[0]);
            break;
          default:
            throw new Exception("Invalid change");
        }

        if (path != null)
        {
          int l = path.length;
          var path_stack = new Stack<string>(l);
          // Pushing from the last segment down leaves the first segment on top: ["a","b","c"]
          // pushes c, b, a, so Pop gives a first.
          while (l-- > 0)
          {
            path_stack.Push((string)path[l]);
          }
          DispatchChange(path_stack, value);
        }
      }

      // True if any change was ExecuteServerCommand.
      return isNeedUploadLogs;
    }
  }
}
