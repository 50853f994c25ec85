/*
 * A scene singleton that holds one controller instance per controller type. GetModule creates a
 * controller the first time it is asked for, so callers can fetch modules without registering them
 * first. The model and view helpers go through the controller.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

public class Facade : MonoBehaviour {

    Dictionary<Type, BaseController> mModuleDic = new Dictionary<Type, BaseController>(); 

    private static Facade instance = null;
    void Awake()
    {
        // Only the first Facade to run Awake becomes the instance; getInstance returns null before
        // that.
        if (instance == null)
        {
            instance = this;
        }
        

    }
    void Start()
    {
        

    }
    
    public static Facade getInstance()
    {
        return instance;
    }

    public void AddModule<T>() where T : BaseController,new()
    {
        // A second AddModule for the same type keeps the existing controller.
        if (mModuleDic.ContainsKey(typeof(T)))
        {
            return;
        }
        mModuleDic.Add(typeof(T), new T());

    }

    public TM GetModuleModel<TC,TM>() where TC : BaseController, new()where TM:BaseModel
    {
        return GetModule<TC>().GetModel<TM>();
    }

    public TV GetModuleView<TC, TV>() where TC : BaseController, new()where TV:BaseView
    {
        return GetModule<TC>().GetView<TV>();
    }

    public T GetModule<T>() where T : BaseController,new()
    {
        if (mModuleDic.ContainsKey(typeof(T)))
        {
            
        }
        else
        {
            // Lazily creates the controller with its parameterless constructor, so every later
            // call gets that same object until RemoveModule or ClearModule drops it.
            mModuleDic.Add(typeof(T), new T());
        }
        BaseController module=null;
        mModuleDic.TryGetValue(typeof(T), out module);
        return (T)module;
    }


    public void RemoveModule<T>() where T: BaseController
    {
        Type type = typeof(T);
        if (mModuleDic.ContainsKey(type))
        {
            mModuleDic.Remove(type);
        }
    }
    public void ClearModule()
    {
        mModuleDic.Clear();
    }
}
