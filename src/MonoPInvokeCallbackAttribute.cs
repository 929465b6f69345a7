using System;

/// <summary>
/// Attribute taking a Type argument; the constructor ignores it and stores nothing.
/// </summary>
public sealed class MonoPInvokeCallbackAttribute : Attribute {

	public MonoPInvokeCallbackAttribute(Type type){
	}
}
