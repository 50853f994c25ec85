/*
 * Chooses a result form: String (0) or Byte (1).
 */
using System;

public enum ResultType
{
    String,
    Byte
}
