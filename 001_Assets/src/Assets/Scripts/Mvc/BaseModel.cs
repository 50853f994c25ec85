/*
 * Stores one untyped list and one object per module and gives them types only when they are read.
 * GetList hands back the stored list itself when it is exactly a List<T>, so a caller's edits
 * reach the model; otherwise it builds a new filtered copy on each call. GetT gives default(T)
 * when the object is unset or of another type.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// 模块的数据层：一张数据表（SetList/GetList）和一个单独的数据对象（SetT/GetT）
/// 由 BaseController.SetModel 创建并调用 InitModelData
/// </summary>
public class BaseModel
{
    private Type modelType;
    private IList list;
    private object t;

    public BaseModel()
    {
        // GetType yields the subclass, whose name the GetList error message shows.
        modelType = GetType();
    }

    public BaseModel(Type modelType)
    {
        this.modelType = modelType;
    }

    /// <summary>
    /// 读入本模块的数据，子类重写
    /// </summary>
    public virtual void InitModelData()
    {
    }

    public void SetList<T>(List<T> list)
    {
        this.list = list;
    }

    /// <summary>
    /// 取数据表；存进来的是基类表时（如 DKTaskBase 表取 DKTaskGroth）返回其中属于 T 的那些
    /// </summary>
    public List<T> GetList<T>(params object[] args)
    {
        List<T> result = list as List<T>;
        if (result != null)
        {
            return result;
        }
        result = new List<T>();
        if (list == null)
        {
            Debug.LogError(modelType.Name + " has no list of " + typeof(T).Name);
            return result;
        }
        foreach (object item in list)
        {
            if (item is T)
            {
                result.Add((T)item);
            }
        }
        return result;
    }

    public void SetT<T>(T t)
    {
        this.t = t;
    }

    public T GetT<T>()
    {
        if (t is T)
        {
            return (T)t;
        }
        return default(T);
    }
}
