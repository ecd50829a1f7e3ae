using System;
using System.Reflection;
using System.Collections.Generic;

namespace strange.extensions.reflector.api
{
    /// Represents a single class that has been reflected against.
    /// 
    /// IReflectedClass is a canonical description of a class.
    /// Think of it as the X-ray view of the class definition.
    public interface IReflectedClass
    {
        /// <summary>
        /// Each PascalCase property has a lowercase twin below with the same type.
        /// </summary>
        ConstructorInfo Constructor { get; set; }

        Type[] ConstructorParameters { get; set; }

        MethodInfo[] PostConstructors { get; set; }

        KeyValuePair<Type, MemberInfoWrapper>[] Setters { get; set; }

        object[] SetterNames { get; set; }

        bool PreGenerated { get; set; }


        /// <summary>
        /// Lowercase counterparts of the properties above, with identical types; each pair is two
        /// separate members.
        /// </summary>
        ConstructorInfo constructor { get; set; }

        Type[] constructorParameters { get; set; }

        MethodInfo[] postConstructors { get; set; }

        KeyValuePair<Type, MemberInfoWrapper>[] setters { get; set; }

        object[] setterNames { get; set; }

        bool preGenerated { get; set; }
    }

}
