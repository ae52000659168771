/// <summary>
/// Event-style handler that gets a sender and a value by ref, which it may modify.
/// </summary>
internal delegate void RefHandler<T>(object sender, ref T value);
