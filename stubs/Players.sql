-- 样例玩家：代替游戏自己的玩家库（此处没有），启动时载入 UserInfo
USE GameMail;
REPLACE INTO UserInfo (ID, GameAccount, UserEmail, RegisterTime, OffLineTime, OnLineTime, UserRank) VALUES
(1, 'dragon01', 'dragon01@players.test', '2025-03-02 10:00:00', '2026-01-05 22:10:00', 120, 10),
(2, 'dragon02', 'dragon02@players.test', '2025-11-20 09:30:00', '2026-06-01 08:00:00', 15, 3),
(3, 'tiger', 'tiger@players.test', '2026-02-14 18:45:00', '2026-02-20 23:59:00', 300, 25),
(4, 'phoenix', 'phoenix@players.test', '2026-05-01 12:00:00', '2026-11-30 19:20:00', 60, 8),
(5, 'o''neil', 'o''neil@players.test', '2024-08-08 08:00:00', '2026-12-01 21:00:00', 45, 12);
