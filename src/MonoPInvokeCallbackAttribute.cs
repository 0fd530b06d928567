/*
 * Attribute for marking callbacks; its constructor ignores the type argument.
 */
using System;

public sealed class MonoPInvokeCallbackAttribute : Attribute
{
      public MonoPInvokeCallbackAttribute(Type type) { }
}
