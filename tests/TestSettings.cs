// Tests share process-wide state (DbHelperSQLite.connectionString, the Mono registry), so they run one at a time.
[assembly: Xunit.CollectionBehavior(DisableTestParallelization = true)]
