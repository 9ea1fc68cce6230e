namespace Common
{
    /// <summary>
    /// Вспомогательный класс с различными методами работы с БД
    /// </summary>
    internal partial class dbManager
    {
        /// <summary>
        /// Each value is a distinct power of two, so options combine with bitwise OR into one
        /// integer and are tested with AND. A new option needs the next free power, 65536, or it
        /// will share a bit.
        /// </summary>
        private enum TransportCombineMasks
        {
            /// <summary>
            /// The channel flags are independent bits, so one task may enable any mix of channels.
            /// </summary>
            email_enable = 1,
            uppd_enable = 2,
            savefile_enable = 4,
            email_pop3_smtp_same_password = 8,       // Пароль smtp=пароль pop3
            email_smtp_ssl = 16,                     // Использовать SSL при передаче на smtp-сервер
            email_proxy_enable = 32,                 //Отправка через прокси-сервер
            email_inbody = 64,                       // Отправить в теле сообщения
            continuously = 128,                      // Флаг отработки задания на прием в бесконечном цикле
            email_pop3_ssl = 256,                      // Использовать SSL при передаче на pop3-сервер
            email_old_sending_type = 512,            // Отправлять письмо со счетом в режиме обратной совместимости (клиенту через прокси, серверу через SmtpClient)
            email_UUEncode = 1024,                   // Использовать кодировку UULib (как в старом UPPD)
            send_permanently = 2048,                 //отправлять файлы постоянно
            webapi_enabled = 4096,                    //отправлять данные в WebAPI сервис
            email_del_afteread = 8192,               //Удалить сообщения после чтения
            garpok_enabled = 16384,                    //Отправка данных на сервер ГАРПок
            datahub_enable = 32768,                    //Отправка данных в DataHub (мод пакет)
        }
    } // dbManager
}
