/*
 * Sets up stub passwords, then reports each command-line argument as pwned or not found.
 */
using System;
using PwnedPasswordsSearch;

PwnedRangeStub.Register("password", "123456", "qwerty");
foreach (string arg in args)
    Console.WriteLine(arg + ": " + (PwnedSearch.IsPwnedPassword(arg) ? "pwned" : "not found"));
