/*
 * Chooses how posted data is given: String (0), Byte (1) or FilePath (2).
 */
using System;

public enum PostDataType {
    String,
    Byte,
    FilePath
}
