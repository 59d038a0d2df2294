/*
 * Maps integer object types to prototype BWCustomObj instances, and BWObjList.LoadFrom copies
 * these prototypes when it rebuilds saved objects. Each type may be registered only once, and
 * lookups are a linear scan.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

public class BWRegistredObjects
{
    public class RegistredObj
    {
        public int type;
        public BWCustomObj obj;

        public RegistredObj(BWCustomObj obj)
        {
            this.obj = obj;
            // The type is captured when the object is registered, so a later change to obj.Type
            // does not change this entry.
            this.type = obj.Type;
        }
    };

    List<RegistredObj> objects = new List<RegistredObj>();


    private bool findObjByType(int type)
    {
        for (int i = 0; i < objects.Count; i++)
        {
            if (objects[i].type == type)
            {
                return true;
            }
        }

        return false;
    }

    public BWCustomObj getObjByType(int type)
    {
        for (int i = 0; i < objects.Count; i++)
        {
            if (objects[i].type == type)
            {
                return objects[i].obj;
            }
        }

        // Returns null for an unknown type, which callers must check.
        return null;
    }

    public void registerObj(BWCustomObj obj)
    {
        RegistredObj r = new RegistredObj(obj);

        if (findObjByType(obj.Type))
        {
            // Throws UnityException when the type is already registered, and the message includes
            // the duplicate value.
            throw new UnityException("Объект с таким идентификатором уже добавлен = " + obj.Type);
        }

        objects.Add(r);
    }


    public void Clear()
    {
        this.objects.Clear();
    }
}
