/*
 * Creates a task by reflection, invoking the named type's public constructor that takes a string
 * and an int; an unresolved type or a missing constructor makes the chained call throw.
 */
using System;

namespace AlveZa.SoftwareFactory.TaskScheduling
{
    public static class TaskFactory
    {
        public static AbstractTask CreateTask(string name, string type, int interval)
        {
            var constructorParameterTypes = new[] {typeof (string), typeof (int)};
            var parameters = new object[] {name, interval};

            return (AbstractTask) Type.GetType(type).GetConstructor(constructorParameterTypes).Invoke(parameters);
        }
    }
}
