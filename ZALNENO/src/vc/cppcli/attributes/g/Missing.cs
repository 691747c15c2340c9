/*
 * Declares assembly-level attributes that take a name but store nothing, serializable exception
 * types for module load failures, and a stack of EventHandler delegates that run when the app
 * domain unloads or the process exits. The static constructor of ModuleUninitializer creates the
 * lock and then the single instance, whose constructor subscribes SingletonDomainUnload to both
 * events. AddHandler pushes handlers under that lock, and the unload walk runs them under the same
 * lock, newest first. ModuleLoadExceptionHandlerException carries a second exception beside
 * InnerException, serializes it under its own key and prints both in ToString.
 */
using System;
using System.Runtime.CompilerServices;
using System.Runtime.ConstrainedExecution;
using System.Runtime.Serialization;
using System.Security;
using System.Threading;
namespace vc.cppcli.attributes.g
{
/// <summary>
/// AllowMultiple = true lets one assembly carry several of these, each with its own name; the
/// constructor discards the argument, so only the attribute's metadata holds it.
/// </summary>
[AttributeUsage(AttributeTargets.Assembly, AllowMultiple = true)]
internal class CppInlineNamespaceAttribute : System.Attribute
{
public CppInlineNamespaceAttribute(string name)
{
}

}
}
namespace vc.cppcli.attributes.f
{
[AttributeUsage(AttributeTargets.Assembly, AllowMultiple = true)]
internal class CppInlineNamespaceAttribute : System.Attribute
{
public CppInlineNamespaceAttribute(string name)
{
}

}
}
namespace vc.cppcli.attributes.k
{
[AttributeUsage(AttributeTargets.Assembly, AllowMultiple = true)]
internal class CppInlineNamespaceAttribute : System.Attribute
{
public CppInlineNamespaceAttribute(string name)
{
}

}
}
namespace vc.cppcli.attributes.l
{
[AttributeUsage(AttributeTargets.Assembly, AllowMultiple = true)]
internal class CppInlineNamespaceAttribute : System.Attribute
{
public CppInlineNamespaceAttribute(string name)
{
}

}
}
namespace vc.cppcli.attributes.e
{
[AttributeUsage(AttributeTargets.Assembly, AllowMultiple = true)]
internal class CppInlineNamespaceAttribute : System.Attribute
{
public CppInlineNamespaceAttribute(string name)
{
}

}
}
namespace CrtImplementationDetails
{
/// <summary>
/// The protected SerializationInfo constructor is the one the formatter calls when rebuilding this
/// exception.
/// </summary>
[Serializable()]
internal class Exception : System.Exception, ISerializable
{
protected Exception(SerializationInfo info, StreamingContext context) : base(info, context)
{
}

public Exception(string message, System.Exception innerException) : base(message, innerException)
{
}

public Exception(string message) : base(message)
{
}

}

[Serializable()]
internal class ModuleLoadException : System.Exception, ISerializable
{
/// <summary>
/// The text ends with a line break.
/// </summary>
public const string Nested = @"A nested exception occurred after the primary exception that caused the C++ module to fail to load.
";
protected ModuleLoadException(SerializationInfo info, StreamingContext context) : base(info, context)
{
}

public ModuleLoadException(string message, System.Exception innerException) : base(message, innerException)
{
}

public ModuleLoadException(string message) : base(message)
{
}

}

[Serializable()]
internal class ModuleLoadExceptionHandlerException : ModuleLoadException, ISerializable
{
/// <summary>
/// Slots are {0} the runtime type, {1} Message, {2} the primary (inner) exception text and {3} the
/// nested exception text.
/// </summary>
private const string formatString = "\n{0}: {1}\n--- Start of primary exception ---\n{2}\n--- End of primary exception ---\n\n--- Start of nested exception ---\n{3}\n--- End of nested exception ---\n";
private System.Exception _NestedException;
protected ModuleLoadExceptionHandlerException(SerializationInfo info, StreamingContext context) : base(info, context)
{
string name;
Type type = typeof(System.Exception);
name = "NestedException";
// The key must match the one GetObjectData writes, or GetValue throws and deserialization fails.
this.NestedException = (System.Exception)info.GetValue(name, type);
}

public ModuleLoadExceptionHandlerException(string message, System.Exception innerException, System.Exception nestedException) : base(message, innerException)
{
this.NestedException = nestedException;
}

public System.Exception NestedException
{
get
{
return _NestedException;
}
set
{
_NestedException = value;
}
}

public override string ToString()
{
// Each missing part becomes an empty string, so with no inner or nested exception the output still
// shows both start and end markers with blank lines between.
string primaryText = (InnerException != null) ? InnerException.ToString() : string.Empty;
string nestedText = (NestedException != null) ? NestedException.ToString() : string.Empty;
object[] args = new object[4];
args[0] = this.GetType();
args[1] = (Message != null) ? Message : string.Empty;
args[2] = (primaryText != null) ? primaryText : string.Empty;
args[3] = (nestedText != null) ? nestedText : string.Empty;
return string.Format(formatString, args);
}

[SecurityCritical()]
public override void GetObjectData(SerializationInfo info, StreamingContext context)
{
// Base data is written first so the inner exception and message survive alongside the nested one.
base.GetObjectData(info, context);
System.Exception exception;
Type type = typeof(System.Exception);
exception = this.NestedException;
info.AddValue("NestedException", exception, type);
}

}

internal class ModuleUninitializer : System.Collections.Stack
{
/// <summary>
/// Guards the stack for both AddHandler and the unload walk, so a push cannot run while the
/// handlers are being enumerated.
/// </summary>
private static object @lock;
internal static ModuleUninitializer _ModuleUninitializer;
[SecuritySafeCritical()]
internal void AddHandler(EventHandler handler)
{
bool lockTaken = false;
// Prepares the following try so its finally, which releases the lock, is made ready before the
// region runs.
RuntimeHelpers.PrepareConstrainedRegions();
try
{
RuntimeHelpers.PrepareConstrainedRegions();
// lockTaken turns true only once the lock is held, so the finally exits the monitor only when this
// call entered it.
Monitor.Enter(@lock, ref lockTaken);
// Prepares the handler's target ahead, so calling it during unload does not first need it
// compiled.
RuntimeHelpers.PrepareDelegate(handler);
this.Push(handler);
}
finally
{
if (lockTaken)
{
Monitor.Exit(@lock);
}
}
}

[SecurityCritical()]
static ModuleUninitializer()
{
// The lock is created before the instance, so it exists by the time any code can reach AddHandler.
@lock = new object();
_ModuleUninitializer = new ModuleUninitializer();
}

[SecuritySafeCritical()]
private ModuleUninitializer()
{
EventHandler handler = new EventHandler(this.SingletonDomainUnload);
// One delegate serves both events, so either event runs the same walk.
AppDomain.CurrentDomain.DomainUnload += handler;
AppDomain.CurrentDomain.ProcessExit += handler;
}

[SecurityCritical()]
[PrePrepareMethod()]
private void SingletonDomainUnload(object source, EventArgs arguments)
{
System.Collections.IEnumerator enumerator;
bool lockTaken = false;
RuntimeHelpers.PrepareConstrainedRegions();
try
{
RuntimeHelpers.PrepareConstrainedRegions();
Monitor.Enter(@lock, ref lockTaken);
// Stack enumeration starts at the top: if A then B were added, B runs before A. Handlers are not
// popped, so they stay on the stack.
enumerator = this.GetEnumerator();
try
{
while (enumerator.MoveNext())
{
((EventHandler)enumerator.Current)(source, arguments);
}
}
finally
{
// The enumerator is disposed only if it implements IDisposable.
IDisposable disposable = enumerator as IDisposable;
if ((disposable != null))
{
disposable.Dispose();
}
}
}
finally
{
if (lockTaken)
{
Monitor.Exit(@lock);
}
}
}

}

[Serializable()]
internal class OpenMPWithMultipleAppdomainsException : System.Exception, ISerializable
{
protected OpenMPWithMultipleAppdomainsException(SerializationInfo info, StreamingContext context) : base(info, context)
{
}

/// <summary>
/// Without a message argument the base default message is used.
/// </summary>
public OpenMPWithMultipleAppdomainsException()
{
}

}
}
namespace vc.cppcli.attributes.c
{
/// <summary>
/// Same shape as the other attribute classes: repeatable on an assembly, name argument unused.
/// </summary>
[AttributeUsage(AttributeTargets.Assembly, AllowMultiple = true)]
internal class CppInlineNamespaceAttribute : System.Attribute
{
public CppInlineNamespaceAttribute(string name)
{
}

}
}
namespace vc.cppcli.attributes.j
{
[AttributeUsage(AttributeTargets.Assembly, AllowMultiple = true)]
internal class CppInlineNamespaceAttribute : System.Attribute
{
public CppInlineNamespaceAttribute(string name)
{
}

}
}
namespace vc.cppcli.attributes.h
{
[AttributeUsage(AttributeTargets.Assembly, AllowMultiple = true)]
internal class CppInlineNamespaceAttribute : System.Attribute
{
public CppInlineNamespaceAttribute(string name)
{
}

}
}
