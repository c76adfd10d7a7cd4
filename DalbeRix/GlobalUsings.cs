// DBManager is the old root namespace of DalbeRix; callers in every part still write DBManager.X.
global using DBManager = DalbeRix;
