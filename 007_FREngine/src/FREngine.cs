global using System;
global using System.Runtime.InteropServices;
