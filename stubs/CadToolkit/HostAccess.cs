// Lets the application stand-in (stubs/CadHost) reach the toolkit stand-in's inner workings: the
// objects a command adds and the drawing of entities through overrules on a regen.
using System.Runtime.CompilerServices;

[assembly: InternalsVisibleTo("CadHost")]
