// Stand-in for the process that the launcher's instance check looks for: it runs under that name until it is ended.
System.Threading.Thread.Sleep(-1);
