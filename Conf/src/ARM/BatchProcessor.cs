/*
 * Polls the t_calc journal for pending recalculation entries, grouped into one task per idfiders
 * with the widest date span and the newest modify_date. Each batch holds up to twice the worker
 * count and is ordered by that newest modify_date, oldest first. The batch is spread over a fixed
 * number of worker tasks through a per-batch queue. Each worker calls the database function recalc
 * for its span and then deletes only the journal rows no newer than the captured modify_date. The
 * next batch is fetched only after every worker of the current one has finished, and each database
 * call opens its own connection.
 */
using Npgsql;
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Data;
using System.Data.Common;
using System.Threading;
using System.Threading.Tasks;

namespace ARM
{
    /// <summary>
    /// One grouped journal row: MaxModifyDate is the cutoff that DeleteProcessedTasks uses, so rows
    /// written after the fetch are kept.
    /// </summary>
    public class GroupedCalcTask
    {
        public int IdFiders { get; set; }
        public DateTime DtBegin { get; set; }
        public DateTime DtEnd { get; set; }
        public DateTime MaxModifyDate { get; set; }
    }

    public class BatchProcessor
    {
        private readonly string _connectionString;
        /// <summary>
        /// Also sets the batch size to twice this value; with 0 the query limit is 0, nothing is
        /// fetched, and the loop only sleeps.
        /// </summary>
        private readonly int _workerCount;

        public BatchProcessor(string connectionString, int workerCount)
        {
            _connectionString = connectionString;
            _workerCount = workerCount;
        }

        public async Task StartAsync(CancellationToken ct)
        {
            // Головний цикл Оркестратора
            while (!ct.IsCancellationRequested)
            {
                // Because the query groups by idfiders, a feeder appears at most once per batch,
                // so no two workers recalculate the same feeder at once; for example, 4 workers
                // take up to 8 feeders.
                var tasks = await FetchGroupedTasksAsync(_workerCount * 2, ct);

                if (tasks.Count == 0)
                {
                    // Task.Delay throws OperationCanceledException when the token is cancelled,
                    // which ends StartAsync.
                    await Task.Delay(500, ct);
                    continue;
                }

                using (var taskQueue = new BlockingCollection<GroupedCalcTask>())
                {
                    // Заповнюємо чергу згрупованими завданнями
                    foreach (var t in tasks)
                    {
                        taskQueue.Add(t, ct);
                    }
                    // Without this call GetConsumingEnumerable would block after the last item and
                    // WhenAll would never return.
                    taskQueue.CompleteAdding(); // Повідомляємо воркерам, що нових завдань у цій партії більше немає

                    var workers = new Task[_workerCount];
                    for (int i = 0; i < _workerCount; i++)
                    {
                        // The token only affects whether a worker is started; WorkerLoop does not
                        // observe it, so a started batch is drained to the end.
                        workers[i] = Task.Run(() => WorkerLoop(taskQueue), ct);
                    }

                    await Task.WhenAll(workers);
                }
            }
        }

        private void WorkerLoop(BlockingCollection<GroupedCalcTask> taskQueue)
        {
            foreach (var task in taskQueue.GetConsumingEnumerable())
            {
                // Recalc runs before the delete; if recalc throws, the delete is skipped and the
                // rows stay, so the feeder is fetched again later.
                try
                {
                    // 1. Викликаємо функцію СУБД перерахунку
                    ExecuteRecalc(task.IdFiders, task.DtBegin, task.DtEnd);

                    // 2. Видаляємо оброблені записи з журналу (тільки ті, що були до початку обробки)
                    DeleteProcessedTasks(task.IdFiders, task.MaxModifyDate);
                }
                catch (Exception ex)
                {
                    // Failures are only logged, and the worker moves on to the next queued task.
                    Console.WriteLine($"[Error] Помилка обробки idfiders={task.IdFiders}: {ex.Message}");
                }
            }
        }

        // Вибірка та групування задач прямо в SQL (ефективність PostgreSQL)
        private async Task<List<GroupedCalcTask>> FetchGroupedTasksAsync(int limit, CancellationToken ct)
        {
            // For example, rows for feeder 5 spanning 1st–3rd and 2nd–6th become one task from the
            // 1st to the 6th.
            var result = new List<GroupedCalcTask>();
            using (var conn = new NpgsqlConnection(_connectionString))
            {
                await conn.OpenAsync(ct);

                // Сортуємо файдери за часом останнього запису в журналі
                string sql = @"
                SELECT idfiders, 
                       MIN(dtbegin) AS dtbegin, 
                       MAX(dtend) AS dtend, 
                       MAX(modify_date) AS max_modify_date
                FROM public.t_calc
                GROUP BY idfiders
                ORDER BY max_modify_date ASC
                LIMIT @limit;";

                using (var cmd = new NpgsqlCommand(sql, conn))
                {
                    cmd.Parameters.AddWithValue("limit", limit);
                    // Columns are read by position, so the SELECT column order must stay as
                    // written.
                    using (DbDataReader reader = await cmd.ExecuteReaderAsync(ct))
                    {
                        while (await reader.ReadAsync(ct))
                        {
                            result.Add(new GroupedCalcTask
                            {
                                IdFiders = reader.GetInt32(0),
                                DtBegin = reader.GetDateTime(1),
                                DtEnd = reader.GetDateTime(2),
                                MaxModifyDate = reader.GetDateTime(3)
                            });
                        }
                    }
                }
            }
            return result;
        }

        // Виклик СУБД функції перерахунку
        private void ExecuteRecalc(int idfiders, DateTime dtBegin, DateTime dtEnd)
        {
            // Synchronous because it runs on a worker thread.
            using (var conn = new NpgsqlConnection(_connectionString))
            {
                conn.Open();
                string sql = "SELECT public.recalc(@idfiders, @dtbegin, @dtend);";
                using (var cmd = new NpgsqlCommand(sql, conn))
                {
                    cmd.Parameters.AddWithValue("idfiders", idfiders);
                    cmd.Parameters.AddWithValue("dtbegin", dtBegin);
                    cmd.Parameters.AddWithValue("dtend", dtEnd);
                    cmd.ExecuteNonQuery();
                }
            }
        }

        // Безпечна очистка: видаляємо тільки ті записи цього фідера, що були до початку перерахунку
        private void DeleteProcessedTasks(int idfiders, DateTime maxModifyDate)
        {
            using (var conn = new NpgsqlConnection(_connectionString))
            {
                conn.Open();
                // Rows whose modify_date is later than the cutoff survive and are picked up in a
                // later batch.
                string sql = "DELETE FROM public.t_calc WHERE idfiders = @idfiders AND modify_date <= @maxModifyDate;";
                using (var cmd = new NpgsqlCommand(sql, conn))
                {
                    cmd.Parameters.AddWithValue("idfiders", idfiders);
                    cmd.Parameters.AddWithValue("maxModifyDate", maxModifyDate);
                    cmd.ExecuteNonQuery();
                }
            }
        }
    }
}
