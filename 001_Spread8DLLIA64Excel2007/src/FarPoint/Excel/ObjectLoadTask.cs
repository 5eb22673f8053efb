/*
 * Holds the inputs and the outcome of loading one named object. The name, expected Type and tag
 * come from the constructor, while a result and any exception are stored later through the
 * setters. The tag has no setter, so it keeps its constructed value, and the explicit dz.a member
 * returns the same stored exception as GetError.
 */
using System;

namespace FarPoint.Excel
{
    class ObjectLoadTask : dz
    {
        private string name = null;
        private Type objectType = null;
        private string tag = null;
        private object result = null;
        Exception error = null;

        public Exception GetError()
        {
            return error;
        }

        /// <summary>
        /// Explicit interface member. It returns the same field as GetError, which is null until
        /// SetError is called.
        /// </summary>
        Exception dz.a()
        {
            return GetError();
        }

        public void SetError(Exception value)
        {
            error = value;
        }

        public string GetTag()
        {
            return tag;
        }

        public string GetName()
        {
            return name;
        }

        public void SetName(string value)
        {
            name = value;
        }

        public Type GetObjectType()
        {
            return objectType;
        }

        public void SetObjectType(Type value)
        {
            objectType = value;
        }

        public object GetResult()
        {
            return result;
        }

        public void SetResult(object value)
        {
            result = value;
        }

        public ObjectLoadTask(string name, Type objectType, string tag)
        {
            this.name = name;
            this.objectType = objectType;
            this.tag = tag;
        }
    }
}
