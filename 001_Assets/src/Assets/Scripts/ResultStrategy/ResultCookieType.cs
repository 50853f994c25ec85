/*
 * Chooses a cookie result form: String (0) or CookieCollection (1).
 */
using System;

public enum ResultCookieType
{
    String,
    CookieCollection
}
